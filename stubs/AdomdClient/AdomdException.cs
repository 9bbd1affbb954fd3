// Stand-in for ADOMD.NET's AdomdException: the error the client throws when it cannot reach the cube.
using System;

namespace Microsoft.AnalysisServices.AdomdClient
{
    public class AdomdException : Exception
    {
        public AdomdException(string message) : base(message)
        {
        }
    }
}
