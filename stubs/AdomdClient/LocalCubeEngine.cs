// Stand-in for the MSOLAP local cube engine: runs an XMLA (ASSL) Batch of Create / Process / Delete commands
// on a cube file (format: CubeFile.cs). Create checks the Database definition; Process fetches its rows by
// running the data source view's queries on the SQL Server of its data source; the answer is XMLA, with
// Error elements for what is wrong, in which case the file is left as it was.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Microsoft.AnalysisServices.AdomdClient
{
    internal static class LocalCubeEngine
    {
        private class Table
        {
            public string Name, Sql, ConnectionString;
            public Dictionary<string, string> DbColumns = new Dictionary<string, string>();
            public Dictionary<string, Type> Types = new Dictionary<string, Type>();
            public DataTable Data;
        }

        private class Relationship
        {
            public string Parent, Child, ParentKey, ChildKey;
        }

        public static string Execute(string cubePath, string commandText)
        {
            List<string> errors = new List<string>();
            Dictionary<string, Table> tables = new Dictionary<string, Table>();
            List<Relationship> relationships = new List<Relationship>();
            CubeFile created = null;
            bool process = false, delete = false;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                if (string.IsNullOrWhiteSpace(commandText))
                    errors.Add("The command text is empty.");
                else
                    doc.LoadXml(commandText);
            }
            catch (XmlException e)
            {
                errors.Add("The command is not valid XML: " + e.Message);
            }
            if (errors.Count == 0)
            {
                List<XmlElement> commands = new List<XmlElement>();
                if (doc.DocumentElement.LocalName == "Batch")
                    foreach (XmlElement c in Children(doc.DocumentElement, null))
                        commands.AddRange(c.LocalName == "Parallel" ? Children(c, null) : new[] { c });
                else
                    commands.Add(doc.DocumentElement);
                foreach (XmlElement c in commands)
                {
                    string databaseId = Text(Child(c, "Object"), "DatabaseID");
                    switch (c.LocalName)
                    {
                        case "Create":
                            XmlElement database = Child(Child(c, "ObjectDefinition"), "Database");
                            if (database == null)
                                errors.Add("The Create command has no Database in its ObjectDefinition.");
                            else
                                created = Define(database, tables, relationships, errors);
                            break;
                        case "Process":
                            // Process only finds a database created earlier in the same batch. The
                            // MSOLAP engine can also process a database that is already in the
                            // cube file.
                            if (created != null && created.DatabaseID == databaseId)
                                process = true;
                            else
                                errors.Add(string.Format("The database '{0}' to process is not defined in this batch.", databaseId));
                            break;
                        case "Delete":
                            if (File.Exists(cubePath) && CubeFile.Load(cubePath).DatabaseID == databaseId)
                                delete = true;
                            else
                                errors.Add(string.Format("The database '{0}' does not exist in the cube file.", databaseId));
                            break;
                        // The MSOLAP engine runs commands such as Alter, but here they end in an
                        // error. Only Create, Process and Delete are accepted.
                        default:
                            errors.Add(string.Format("The '{0}' command is not supported by the local cube engine.", c.LocalName));
                            break;
                    }
                }
            }
            if (errors.Count == 0 && process)
                Fill(created, tables, relationships, errors);
            if (errors.Count == 0 && delete)
                File.Delete(cubePath);
            if (errors.Count == 0 && created != null)
                created.Save(cubePath);
            return Answer(errors);
        }

        private static CubeFile Define(XmlElement database, Dictionary<string, Table> tables, List<Relationship> relationships, List<string> errors)
        {
            CubeFile file = new CubeFile { DatabaseID = Text(database, "ID"), Catalog = Text(database, "Name") ?? Text(database, "ID") };
            Dictionary<string, string> dataSources = new Dictionary<string, string>();
            foreach (XmlElement ds in Children(Child(database, "DataSources"), "DataSource"))
                dataSources[Text(ds, "ID")] = Text(ds, "ConnectionString");
            foreach (XmlElement dsv in Children(Child(database, "DataSourceViews"), "DataSourceView"))
            {
                string connectionString;
                if (!dataSources.TryGetValue(Text(dsv, "DataSourceID") ?? "", out connectionString))
                    errors.Add(string.Format("The data source view '{0}' refers to a data source that is not defined.", Text(dsv, "Name")));
                foreach (XmlElement element in Descendants(Child(dsv, "Schema"), "element").Where(e => e.ParentNode.LocalName == "choice"))
                {
                    Table table = new Table { Name = element.GetAttribute("name"), ConnectionString = connectionString };
                    string dbTable = Prop(element, "DbTableName");
                    table.Sql = Prop(element, "QueryDefinition") ?? string.Format("SELECT * FROM [{0}].[{1}]", Prop(element, "DbSchemaName") ?? "dbo", string.IsNullOrEmpty(dbTable) ? table.Name : dbTable);
                    foreach (XmlElement column in Descendants(element, "element"))
                    {
                        string name = column.GetAttribute("name");
                        table.DbColumns[name] = Prop(column, "DbColumnName") ?? name;
                        XmlElement restriction = Descendants(column, "restriction").FirstOrDefault();
                        table.Types[name] = ClrType(restriction != null ? restriction.GetAttribute("base") : column.GetAttribute("type"));
                    }
                    tables[table.Name] = table;
                }
                foreach (XmlElement r in Descendants(Child(dsv, "Schema"), "Relationship"))
                    relationships.Add(new Relationship { Parent = Msdata(r, "parent"), Child = Msdata(r, "child"), ParentKey = Msdata(r, "parentkey"), ChildKey = Msdata(r, "childkey") });
            }
            if (tables.Count == 0)
                errors.Add("The database has no data source view tables.");

            Dictionary<string, List<CubeFile.Field>> dimensions = new Dictionary<string, List<CubeFile.Field>>();
            foreach (XmlElement dimension in Children(Child(database, "Dimensions"), "Dimension"))
            {
                List<CubeFile.Field> attributes = new List<CubeFile.Field>();
                foreach (XmlElement attribute in Children(Child(dimension, "Attributes"), "Attribute"))
                {
                    string what = string.Format("The attribute '{0}' of the dimension '{1}'", Text(attribute, "Name"), Text(dimension, "Name"));
                    List<XmlElement> bindings = Children(Child(attribute, "KeyColumns"), "KeyColumn").ToList();
                    if (bindings.Count == 0)
                        errors.Add(what + " has no key column.");
                    if (Child(attribute, "NameColumn") != null)
                        bindings.Insert(0, Child(attribute, "NameColumn"));
                    CubeFile.Field field = new CubeFile.Field { Name = Text(attribute, "Name") };
                    foreach (XmlElement binding in bindings)
                        Bind(binding, field, tables, what, errors);
                    attributes.Add(field);
                }
                dimensions[Text(dimension, "ID")] = attributes;
            }

            foreach (XmlElement c in Children(Child(database, "Cubes"), "Cube"))
            {
                CubeFile.Cube cube = new CubeFile.Cube { Name = Text(c, "Name") ?? Text(c, "ID") };
                foreach (XmlElement d in Children(Child(c, "Dimensions"), "Dimension"))
                {
                    List<CubeFile.Field> attributes;
                    if (!dimensions.TryGetValue(Text(d, "DimensionID") ?? "", out attributes))
                    {
                        errors.Add(string.Format("The cube '{0}' refers to the dimension '{1}', which is not defined.", cube.Name, Text(d, "DimensionID")));
                        continue;
                    }
                    foreach (CubeFile.Field a in attributes)
                        cube.Fields.Add(new CubeFile.Field { Dimension = Text(d, "Name") ?? Text(d, "DimensionID"), Name = a.Name, Type = a.Type, Table = a.Table, Column = a.Column });
                }
                foreach (XmlElement measure in Children(Child(c, "MeasureGroups"), "MeasureGroup").SelectMany(g => Children(Child(g, "Measures"), "Measure")))
                {
                    // The measure's own DataType is not read here. An unbound measure stays int,
                    // and a bound one takes its column's type.
                    CubeFile.Field field = new CubeFile.Field { Name = Text(measure, "Name"), Aggregate = Text(measure, "AggregateFunction") ?? "Sum", Type = typeof(int) };
                    XmlElement binding = Child(measure, "Source");
                    if (binding == null)
                        errors.Add(string.Format("The measure '{0}' has no Source.", field.Name));
                    else if (Descendants(binding, "ColumnID").Any())
                        Bind(binding, field, tables, string.Format("The measure '{0}'", field.Name), errors);
                    cube.Fields.Add(field);
                }
                // Only CREATE MEMBER statements on the Measures dimension are taken from the MDX
                // script, and their expressions are kept as text rather than computed. The MSOLAP
                // engine evaluates the whole script.
                foreach (XmlElement text in Descendants(Child(c, "MdxScripts"), "Text"))
                    foreach (Match m in Regex.Matches(text.InnerText, @"CREATE\s+MEMBER\s+CURRENTCUBE\.\[Measures\]\.\[([^\]]+)\]\s+AS\s+([^;]+)", RegexOptions.IgnoreCase))
                        cube.Fields.Add(new CubeFile.Field { Name = m.Groups[1].Value, Expression = m.Groups[2].Value.Trim(), Type = typeof(decimal) });
                file.Cubes.Add(cube);
            }
            if (file.Cubes.Count == 0)
                errors.Add("The database has no cube.");
            return file;
        }

        // Binds a field to the column of a ColumnBinding (the element itself or the one inside it).
        private static bool Bind(XmlElement binding, CubeFile.Field field, Dictionary<string, Table> tables, string what, List<string> errors)
        {
            string tableId = Descendants(binding, "TableID").Select(e => e.InnerText).FirstOrDefault();
            string columnId = Descendants(binding, "ColumnID").Select(e => e.InnerText).FirstOrDefault();
            Table table;
            if (tableId == null || columnId == null || !tables.TryGetValue(tableId, out table) || !table.DbColumns.ContainsKey(columnId))
            {
                errors.Add(string.Format("{0} is bound to the column '{1}.{2}', which the data source view does not have.", what, tableId, columnId));
                return false;
            }
            if (field.Column == null)
            {
                field.Table = tableId;
                field.Column = columnId;
                field.Type = table.Types[columnId];
            }
            return true;
        }

        // Processing: each cube's rows are the rows of its measures' table; attributes of other tables are
        // looked up through the data source view's relationships.
        private static void Fill(CubeFile file, Dictionary<string, Table> tables, List<Relationship> relationships, List<string> errors)
        {
            foreach (CubeFile.Cube cube in file.Cubes)
            {
                List<string> factTables = cube.Fields.Where(f => f.Dimension == null && f.Table != null).Select(f => f.Table).Distinct().ToList();
                if (factTables.Count == 0)
                    factTables = cube.Fields.Where(f => f.Table != null).Select(f => f.Table).Take(1).ToList();
                // A cube gets its rows from a single fact table. Measure groups over different
                // tables, which the MSOLAP engine allows, are reported here as an error.
                if (factTables.Count > 1)
                    errors.Add(string.Format("The measures of the cube '{0}' come from more than one table.", cube.Name));
                if (factTables.Count != 1)
                    continue;
                Table fact = tables[factTables[0]];
                Dictionary<string, Func<DataRow, DataRow>> lookups = new Dictionary<string, Func<DataRow, DataRow>>();
                lookups[fact.Name] = row => row;
                foreach (string name in cube.Fields.Where(f => f.Table != null && f.Table != fact.Name).Select(f => f.Table).Distinct())
                {
                    // Only a direct relationship from the dimension table to the fact table is
                    // followed. Snowflaked or referenced dimensions, which the MSOLAP engine joins
                    // through other tables, fail here.
                    Relationship r = relationships.FirstOrDefault(x => x.Parent == name && x.Child == fact.Name);
                    if (r == null || !tables[name].DbColumns.ContainsKey(r.ParentKey ?? "") || !fact.DbColumns.ContainsKey(r.ChildKey ?? ""))
                    {
                        errors.Add(string.Format("The table '{0}' is not related to the table '{1}' in the data source view.", name, fact.Name));
                        continue;
                    }
                    if (!Fetch(tables[name], errors))
                        continue;
                    Dictionary<object, DataRow> byKey = new Dictionary<object, DataRow>();
                    foreach (DataRow row in tables[name].Data.Rows)
                        byKey[row[tables[name].DbColumns[r.ParentKey]]] = row;
                    string childKey = fact.DbColumns[r.ChildKey];
                    lookups[name] = row => { DataRow found; return byKey.TryGetValue(row[childKey], out found) ? found : null; };
                }
                if (!Fetch(fact, errors) || errors.Count > 0)
                    continue;
                foreach (DataRow row in fact.Data.Rows)
                {
                    object[] values = new object[cube.Fields.Count];
                    for (int i = 0; i < values.Length; i++)
                    {
                        CubeFile.Field f = cube.Fields[i];
                        DataRow source = f.Table == null ? null : lookups[f.Table](row);
                        // Nothing is aggregated: each fact row becomes one cube row. A measure
                        // without a column gets 1 and a calculated member gets null, leaving
                        // Aggregate and Expression to the reader.
                        object value = f.Expression != null ? DBNull.Value : f.Table == null ? 1 : source == null ? DBNull.Value : source[tables[f.Table].DbColumns[f.Column]];
                        values[i] = value == DBNull.Value ? null : Convert.ChangeType(value, f.Type, CultureInfo.InvariantCulture);
                    }
                    cube.Rows.Add(values);
                }
            }
        }

        // Runs a table's query on the SQL Server named in its data source's OLE DB connection string.
        private static bool Fetch(Table table, List<string> errors)
        {
            if (table.Data != null)
                return true;
            try
            {
                // Only SQL Server is reached, through SqlClient. Of the OLE DB string, just the
                // server, catalog, login and integrated security keys are kept, whereas MSOLAP
                // uses the data source's own OLE DB provider.
                DbConnectionStringBuilder oleDb = new DbConnectionStringBuilder();
                oleDb.ConnectionString = table.ConnectionString;
                SqlConnectionStringBuilder sql = new SqlConnectionStringBuilder();
                foreach (string key in oleDb.Keys)
                {
                    string value = Convert.ToString(oleDb[key]).Trim();
                    switch (key.Trim().ToLowerInvariant())
                    {
                        case "data source": sql.DataSource = value; break;
                        case "initial catalog": sql.InitialCatalog = value; break;
                        case "user id": sql.UserID = value; break;
                        case "password": sql.Password = value; break;
                        case "integrated security": sql.IntegratedSecurity = true; break;
                    }
                }
                DataTable data = new DataTable();
                using (SqlConnection connection = new SqlConnection(sql.ConnectionString))
                using (SqlDataAdapter adapter = new SqlDataAdapter(table.Sql, connection))
                    adapter.Fill(data);
                foreach (string column in table.DbColumns.Values.Where(c => !data.Columns.Contains(c)))
                    errors.Add(string.Format("The query of the table '{0}' returned no column '{1}'.", table.Name, column));
                table.Data = data;
                return errors.Count == 0;
            }
            catch (Exception e) when (e is DbException || e is ArgumentException || e is InvalidOperationException)
            {
                errors.Add(string.Format("Processing the table '{0}' failed: {1}", table.Name, e.Message));
                return false;
            }
        }

        private static string Answer(List<string> errors)
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                // The answer holds only an empty root or the list of errors. The MSOLAP engine's
                // Error elements also carry attributes such as ErrorCode, which are absent here.
                w.WriteStartElement("return", "urn:schemas-microsoft-com:xml-analysis");
                w.WriteStartElement("root", "urn:schemas-microsoft-com:xml-analysis:empty");
                if (errors.Count > 0)
                {
                    w.WriteStartElement("Exception", "urn:schemas-microsoft-com:xml-analysis:exception");
                    w.WriteEndElement();
                    w.WriteStartElement("Messages", "urn:schemas-microsoft-com:xml-analysis:exception");
                    foreach (string error in errors)
                    {
                        w.WriteStartElement("Error", "urn:schemas-microsoft-com:xml-analysis:exception");
                        w.WriteAttributeString("Description", error);
                        w.WriteAttributeString("Source", "Local cube engine");
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        private static Type ClrType(string xsType)
        {
            switch (xsType.Substring(xsType.IndexOf(':') + 1))
            {
                case "int": return typeof(int);
                case "long": return typeof(long);
                case "short": return typeof(short);
                case "unsignedByte": return typeof(byte);
                case "decimal": return typeof(decimal);
                case "double": return typeof(double);
                case "float": return typeof(float);
                case "dateTime": return typeof(DateTime);
                case "boolean": return typeof(bool);
                default: return typeof(string);
            }
        }

        private static IEnumerable<XmlElement> Children(XmlElement parent, string localName)
        {
            return parent == null ? Enumerable.Empty<XmlElement>() : parent.ChildNodes.OfType<XmlElement>().Where(e => localName == null || e.LocalName == localName);
        }

        private static IEnumerable<XmlElement> Descendants(XmlElement parent, string localName)
        {
            return parent == null ? Enumerable.Empty<XmlElement>() : parent.GetElementsByTagName("*").OfType<XmlElement>().Where(e => e.LocalName == localName);
        }

        private static XmlElement Child(XmlElement parent, string localName)
        {
            return Children(parent, localName).FirstOrDefault();
        }

        private static string Text(XmlElement parent, string localName)
        {
            XmlElement e = Child(parent, localName);
            return e == null ? null : e.InnerText.Trim();
        }

        private static string Prop(XmlElement e, string name)
        {
            XmlAttribute a = e.GetAttributeNode(name, "urn:schemas-microsoft-com:xml-msprop");
            return a == null ? null : a.Value;
        }

        private static string Msdata(XmlElement e, string name)
        {
            XmlAttribute a = e.GetAttributeNode(name, "urn:schemas-microsoft-com:xml-msdata");
            return a == null ? null : a.Value;
        }
    }
}
