// Stand-in for ADOMD.NET's AdomdCommand: runs an XMLA command on the local cube file of its connection.
using System;
using System.Data;
using System.IO;
using System.Xml;

namespace Microsoft.AnalysisServices.AdomdClient
{
    public class AdomdCommand
    {
        public AdomdConnection Connection { get; set; }

        public string CommandText { get; set; }

        public XmlReader ExecuteXmlReader()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The command's connection is not open.");
            string result = LocalCubeEngine.Execute(Connection.CubeFilePath, CommandText);
            return XmlReader.Create(new StringReader(result));
        }
    }
}
