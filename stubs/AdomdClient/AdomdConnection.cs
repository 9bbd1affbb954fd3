// Stand-in for ADOMD.NET's AdomdConnection: a connection to a local cube file ("Provider=MSOLAP;Data Source=<file>").
using System;
using System.Data;
using System.Data.Common;
using System.IO;

namespace Microsoft.AnalysisServices.AdomdClient
{
    public class AdomdConnection : IDisposable
    {
        private readonly string connectionString;

        public AdomdConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public ConnectionState State { get; private set; } = ConnectionState.Closed;

        internal string CubeFilePath { get; private set; }

        public void Open()
        {
            // Only Data Source is read and nothing is opened. ADOMD.NET's Open connects to the
            // server or local cube here, while this stub just records the full path.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            object dataSource;
            if (!builder.TryGetValue("Data Source", out dataSource) || string.IsNullOrWhiteSpace(Convert.ToString(dataSource)))
                throw new AdomdException("The connection string has no Data Source.");
            string path = Path.GetFullPath(Convert.ToString(dataSource).Trim());
            if (!Directory.Exists(Path.GetDirectoryName(path)))
                throw new AdomdException(string.Format("A connection cannot be made: the folder of the cube file '{0}' does not exist.", path));
            CubeFilePath = path;
            State = ConnectionState.Open;
        }

        public void Close()
        {
            State = ConnectionState.Closed;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
