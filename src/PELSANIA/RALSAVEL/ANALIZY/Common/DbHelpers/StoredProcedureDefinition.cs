/*
 * Reads a SQL Server stored procedure's signature from the catalog into an XPO DBStoredProcedure,
 * all from the constructor. First the procedure is looked up by name among user-created
 * procedures, which yields its object id and catalog name. Next the id is used to read the
 * parameters from syscolumns, mapping their SQL type names to DBColumnType and marking output
 * parameters. Last, the catalog name and parameter count are used to run the procedure under SET
 * FMTONLY ON with every argument null, which gives column names and types without returning rows.
 * The steps must run in this order because each one depends on what the previous step stored. A
 * missing procedure, or one returning more than one result set, raises an exception.
 */
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using DevExpress.Xpo.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace PELSANIA.RALSAVEL.ANALIZY.Common.DbHelpers
{
    public class StoredProcedureDefinition
    {
        public DBStoredProcedure DbStoredProcedure { get; private set; }

        /// <summary>
        /// Filled by the name lookup as object id to procedure name; the later steps use only its
        /// first entry.
        /// </summary>
        private Dictionary<int, string> SourceIdAndNameOfProcedure;

        private readonly string storedProcedureNameQuery = @"SELECT sp.id AS [ID], 
                                                                    sp.name AS [NAME] 
                                                             FROM dbo.sysobjects AS sp 
                                                             WHERE sp.xtype = N'P'
                                                               AND OBJECTPROPERTY(sp.id, N'IsMSShipped') = 0 
                                                               AND sp.name = @procedureName";

        /// <summary>
        /// {0} takes the object id. Length comes from prec for char and binary types and from
        /// length otherwise. IsOutputParameter is 1 for declared output parameters and for a row
        /// with an empty name.
        /// </summary>
        private readonly string storedProcedureArguments = @"SELECT param.name AS [Name], 
                                                                     ISNULL(baset.name, N'') AS [SystemType],
                                                                     CAST(CASE WHEN baset.name IN (N'char', N'varchar', N'binary', N'varbinary', N'nchar', N'nvarchar') THEN param.prec ELSE param.length END AS int) AS [Length],
                                                                     CAST(CASE param.isoutparam WHEN 1 THEN param.isoutparam WHEN 0 THEN CASE param.name WHEN '' THEN 1 ELSE 0 END END AS bit) AS [IsOutputParameter]
                                                              FROM syscolumns AS param 
                                                                LEFT OUTER JOIN systypes AS baset ON baset.xusertype = param.xtype and baset.xusertype = baset.xtype
                                                              WHERE param.number = 1
                                                                AND param.id = {0}";

        /// <summary>
        /// FMTONLY ON makes the server return result-set metadata instead of running the
        /// procedure's body; {0} is the name and {1} the argument list.
        /// </summary>
        private readonly string storedProcedureResulSets = "SET FMTONLY ON; EXEC {0} {1}; SET FMTONLY OFF";

        public StoredProcedureDefinition(string storedProcedureName)
        {
            SourceIdAndNameOfProcedure = new Dictionary<int, string>();

            CreateDbStoredProcedure(storedProcedureName);
        }

        private void CreateDbStoredProcedure(string storedProcedureName)
        {
            // The cast requires the main database's native provider to be XPO's SQL Server
            // provider; any other provider throws InvalidCastException here.
            using (IDbCommand command = ((ConnectionProviderSql)Data.MainDB.NativeConnectionProvider).CreateCommand())
            {
                command.CommandText = storedProcedureNameQuery;
                IDbDataParameter nameParameter = command.CreateParameter();
                nameParameter.ParameterName = "@procedureName";
                // A null name is sent as DBNull, which matches no row and so ends in the not-found
                // exception below.
                nameParameter.Value = (object)storedProcedureName ?? DBNull.Value;
                command.Parameters.Add(nameParameter);

                using (IDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        // Rows with a null name are skipped.
                        if (dataReader[1] != DBNull.Value)
                        {
                            SourceIdAndNameOfProcedure.Add(Convert.ToInt32(dataReader[0]), (string)dataReader[1]);
                        }
                    }
                }
            }

            // No matching procedure stops construction here, before any parameter or result-set
            // query runs.
            if (SourceIdAndNameOfProcedure.Count == 0)
            {
                throw new Exception($"Nie odnaleziono procedury o nazwie '{ storedProcedureName }'");
            }

            // The name stored here is the catalog's spelling. It is the one later placed in the
            // EXEC text.
            DbStoredProcedure = new DBStoredProcedure { Name = SourceIdAndNameOfProcedure.FirstOrDefault().Value };

            CreateDBStoredProcedureArguments();

            CreateDBStoredProcedureResultSet();
        }

        private void CreateDBStoredProcedureArguments()
        {
            using (IDbCommand command = ((ConnectionProviderSql)Data.MainDB.NativeConnectionProvider).CreateCommand())
            {
                // The object id is formatted directly into the parameter query.
                command.CommandText = String.Format(storedProcedureArguments, SourceIdAndNameOfProcedure.FirstOrDefault().Key);

                using (IDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        DBStoredProcedureArgument arg = new DBStoredProcedureArgument
                            {
                                Name = dataReader[0].ToString(),
                                Type = GetTypeFromString(dataReader[1].ToString(), Convert.ToInt32(dataReader[2]) / 2),
                                Direction = DBStoredProcedureArgumentDirection.Input
                            };

                        // A 1 in the IsOutputParameter column switches the argument to Output; any
                        // other value leaves it Input.
                        if (Convert.ToInt32(dataReader[3]) == 1)
                        {
                            arg.Direction = DBStoredProcedureArgumentDirection.Output;
                        }

                        DbStoredProcedure.Arguments.Add(arg);
                    }
                }
            }
        }

        /// <summary>
        /// Type names not listed here map to Unknown rather than throwing.
        /// </summary>
        private DBColumnType GetTypeFromString(string typeName, int length)
        {
            switch(typeName)
            {
                case "bigint":
                    return DBColumnType.Int64;
                case "bit":
                    return DBColumnType.Boolean;
                case "char":
                case "nchar":
                    // Only a length of exactly 1 gives Char; any other length is treated as a
                    // string.
                    return length == 1 ? DBColumnType.Char : DBColumnType.String;
                case "date":
                case "datetime":
                case "datetime2":
                case "smalldatetime":
                    return DBColumnType.DateTime;
                case "decimal":
                case "numeric":
                    return DBColumnType.Decimal;
                case "float":
                    return DBColumnType.Double;
                case "image":
                case "varbinary":
                    return DBColumnType.ByteArray;
                case "int":
                    return DBColumnType.Int32;
                case "money":
                case "smallmoney":
                    return DBColumnType.Decimal;
                case "xml":
                case "text":
                case "ntext":
                case "nvarchar":
                case "varchar":
                    return DBColumnType.String;
                case "real":
                    return DBColumnType.Single;
                case "smallint":
                    return DBColumnType.Int16;
                case "tinyint":
                    return DBColumnType.Byte;
                case "uniqueidentifier":
                    return DBColumnType.Guid;
                default:
                    return DBColumnType.Unknown;
            }
        }

        private void CreateDBStoredProcedureResultSet()
        {
            // One "null" per parameter, comma-separated. Three parameters give "null, null, null";
            // none gives an empty list, so the command is just "EXEC name".
            StringBuilder argList = new StringBuilder();
            for (int i = 0; i < DbStoredProcedure.Arguments.Count; i++)
            {
                if (i != 0)
                {
                    argList.Append(", ");
                }
                argList.Append("null");
            }
            
            try
            {
                using (IDbCommand command = ((ConnectionProviderSql)Data.MainDB.NativeConnectionProvider).CreateCommand())
                {
                    command.CommandText = String.Format(storedProcedureResulSets, DbStoredProcedure.Name, argList.ToString());

                    using (IDataReader reader = command.ExecuteReader())
                    {
                        // Visits every result set the batch returns. Sets with no columns add
                        // nothing, so the stored result sets are only those that have columns.
                        do
                        {
                            reader.Read();
                            if (reader.FieldCount > 0)
                            {
                                try
                                {
                                    var dBStoredProcedureResultSet = new DBStoredProcedureResultSet();

                                    for (int i = 0; i < reader.FieldCount; i++)
                                    {
                                        DBNameTypePair column = new DBNameTypePair { Name = reader.GetName(i) };
                                        if (string.IsNullOrEmpty(column.Name))
                                        {
                                            // Unnamed columns get a name from their position; an
                                            // unnamed third column becomes "Column2".
                                            column.Name = "Column" + i.ToString(CultureInfo.InvariantCulture);
                                        }
                                        // The DBColumnType is derived by XPO from the CLR type the
                                        // reader reports for the column.
                                        column.Type = DBColumn.GetColumnType(reader.GetFieldType(i));

                                        dBStoredProcedureResultSet.Columns.Add(column);
                                    }

                                    DbStoredProcedure.ResultSets.Add(dBStoredProcedureResultSet);
                                }
                                catch
                                {
                                    // Any failure while reading column metadata is reported with
                                    // this single generic message.
                                    throw new Exception("Wystąpił błąd w pobraniu wyniku procedury.");
                                }
                            }
                        } while (reader.NextResult());
                    }
                }

                // More than one result set is rejected. This leaves ResultSetTypeBuilder's first
                // result set as the only one. No result set at all is not rejected here.
                if (DbStoredProcedure.ResultSets.Count > 1)
                {
                    throw new Exception("Procedura zwróciła więcej niż jeden zestaw wyników.\nTego typu procedury nie są obsługiwane.");
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
    }
}
