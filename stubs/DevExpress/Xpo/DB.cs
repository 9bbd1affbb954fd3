// Stand-in for DevExpress.Xpo.DB (ConnectionProviderSql, column types, stored procedure descriptions): commands run on the given open ADO.NET connection.
using System;
using System.Collections.Generic;
using System.Data;

namespace DevExpress.Xpo.DB
{
    public interface IDataStore
    {
    }

    /// <summary>
    /// In XPO this class is the abstract base of the database-specific providers and is built with
    /// an AutoCreateOption; this stub is concrete, takes only the connection and creates no schema.
    /// </summary>
    public class ConnectionProviderSql : IDataStore, IDisposable
    {
        public ConnectionProviderSql(IDbConnection connection)
        {
            Connection = connection;
        }

        public IDbConnection Connection { get; private set; }

        public IDbCommand CreateCommand()
        {
            if (Connection.State != ConnectionState.Open)
                Connection.Open();
            return Connection.CreateCommand();
        }

        // Runs the SQL with @p0, @p1, ... bound to the values and returns all rows.
        internal DataTable Select(string sql, IList<object> values)
        {
            using (IDbCommand command = CreateCommand(sql, values))
            using (IDataReader reader = command.ExecuteReader())
            {
                DataTable table = new DataTable();
                table.Load(reader);
                return table;
            }
        }

        internal IDbCommand CreateCommand(string sql, IList<object> values)
        {
            IDbCommand command = CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Count; i++)
            {
                IDbDataParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        public void Dispose()
        {
            Connection.Dispose();
        }
    }

    public enum DBColumnType
    {
        Boolean, Byte, SByte, Char, Decimal, Double, Single, Int32, UInt32, Int16, UInt16, Int64, UInt64,
        String, DateTime, Guid, TimeSpan, ByteArray, Unknown
    }

    public class DBColumn
    {
        public static DBColumnType GetColumnType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(byte[])) return DBColumnType.ByteArray;
            if (type == typeof(Guid)) return DBColumnType.Guid;
            if (type == typeof(TimeSpan)) return DBColumnType.TimeSpan;
            if (type.IsEnum) type = Enum.GetUnderlyingType(type);
            DBColumnType result;
            return Enum.TryParse(Type.GetTypeCode(type).ToString(), out result) ? result : DBColumnType.Unknown;
        }
    }

    public class DBNameTypePair
    {
        public string Name { get; set; }
        public DBColumnType Type { get; set; }
    }

    public enum DBStoredProcedureArgumentDirection { Input, Output, InOut }

    public class DBStoredProcedureArgument : DBNameTypePair
    {
        public DBStoredProcedureArgumentDirection Direction { get; set; }
    }

    public class DBStoredProcedureResultSet
    {
        public List<DBNameTypePair> Columns { get; } = new List<DBNameTypePair>();
    }

    public class DBStoredProcedure
    {
        public string Name { get; set; }
        public List<DBStoredProcedureArgument> Arguments { get; } = new List<DBStoredProcedureArgument>();
        public List<DBStoredProcedureResultSet> ResultSets { get; } = new List<DBStoredProcedureResultSet>();
    }
}
