// Part of the SQL Server stand-in: pr_bi_GenXmla's result, the XMLA batch (Analysis Services ASSL)
// that creates and processes the local cube of one analysis from its chosen dimensions and measures.
// The data source view's schema is written in the "xs_schema" / "msprop_..." / "_xmlns_..." form
// that the callers' ReplaceString turns back into prefixed names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SqlServer
{
    static class Xmla
    {
        static readonly XNamespace Ns = "http://schemas.microsoft.com/analysisservices/2003/engine";

        static XElement E(string name, params object[] content) => new XElement(Ns + name, content);

        static XElement Binding(string column, string type) =>
            E("KeyColumns", E("KeyColumn", E("DataType", type), E("Source", new XAttribute("xsi_type", "ColumnBinding"), E("TableID", "FAKT"), E("ColumnID", column))));

        public static string Build(Session s, Dictionary<string, object> p)
        {
            var a = s.Rows(@"SELECT a.NAZWA, g.NAZWA_WIDOKU FROM ANAL_UZYTK_ANALIZA a LEFT JOIN ANAL_DEF_GRUPA_ANALIZ g
                ON g.ID_DEF_GRUPA_ANALIZ = a.ID_DEF_GRUPA_ANALIZ WHERE a.ID_UZYTK_ANALIZA = @IdAnalizy", p);
            if (a.Count == 0) throw new SqlError(50000, "Analiza o identyfikatorze " + p["IdAnalizy"] + " nie istnieje.");
            string source = a[0][1] as string ?? throw new SqlError(50000, "Grupa analizy " + p["IdAnalizy"] + " nie ma źródła danych.");
            var levels = s.Rows(@"SELECT w.ID_DEF_WYMIAR, IFNULL(uw.NAZWA_WLASNA, w.NAZWA), p.ID_DEF_POZIOM, IFNULL(up.NAZWA_WLASNA, p.NAZWA), p.KOLUMNA
                FROM ANAL_UZYTK_POZIOM up JOIN ANAL_DEF_POZIOM p ON p.ID_DEF_POZIOM = up.ID_DEF_POZIOM JOIN ANAL_DEF_WYMIAR w ON w.ID_DEF_WYMIAR = p.ID_DEF_WYMIAR
                LEFT JOIN ANAL_UZYTK_WYMIAR uw ON uw.ID_UZYTK_ANALIZA = up.ID_UZYTK_ANALIZA AND uw.ID_DEF_WYMIAR = w.ID_DEF_WYMIAR
                WHERE up.ID_UZYTK_ANALIZA = @IdAnalizy ORDER BY w.KOLEJNOSC, w.ID_DEF_WYMIAR, p.KOLEJNOSC", p);
            var measures = s.Rows(@"SELECT m.ID_DEF_MIARA, IFNULL(u.NAZWA_WLASNA, m.NAZWA), m.KOLUMNA, IFNULL(m.AGREGACJA, 'Sum'), m.RODZAJ, m.WYRAZENIE
                FROM ANAL_UZYTK_MIARA_ANALIZY u JOIN ANAL_DEF_MIARA m ON m.ID_DEF_MIARA = u.ID_DEF_MIARA
                WHERE u.ID_UZYTK_ANALIZA = @IdAnalizy AND IFNULL(u.MIARA_KPI, 0) = 0 ORDER BY u.ID_UZYTK_MIARA", p);
            var kpis = s.Rows("SELECT ID_UZYTK_KPI, NAZWA, OPIS, WARTOSC, CEL, STATUS, TREND FROM ANAL_UZYTK_KPI WHERE ID_UZYTK_ANALIZA = @IdAnalizy", p);
            var stored = measures.Where(m => Convert.ToInt64(m[4] ?? 0L) == 0 && m[2] != null).ToList();
            if (levels.Count == 0 || stored.Count == 0)
                throw new SqlError(50000, "Analiza o identyfikatorze " + p["IdAnalizy"] + " nie ma wybranych wymiarów lub miar.");

            // The data query: the chosen columns of the group's source, limited to the user's choices in the filter form.
            var columns = s.Rows("SELECT name FROM pragma_table_info(@t)", new Dictionary<string, object> { ["t"] = source }).Select(r => ((string)r[0]).ToUpperInvariant()).ToList();
            // Rows of firms (UZYCIE 1), warehouses (3), fiscal years (10), account groups (11) and account types (12, in OPIS)
            // limit the source's column for them; a date row of any UZYCIE limits its DATA column.
            long sesja = Convert.ToInt64(p["IdUzytkownika"] ?? 0L);
            var filters = new List<string>();
            foreach (var (uzycie, column, value) in new[] { (1, "ID_FIRMY", "ID"), (3, "ID_MAGAZYNU", "ID"), (10, "ID_LATA_OBROT", "ID"), (11, "ZESPOL_KONT", "ID"), (12, "TYP_KONTA", "OPIS") })
                if (columns.Contains(column))
                    filters.Add($"(NOT EXISTS (SELECT 1 FROM ANAL_ZAZNACZONE WHERE ID_SESJI = {sesja} AND UZYCIE = {uzycie}) OR {column} IN (SELECT {value} FROM ANAL_ZAZNACZONE WHERE ID_SESJI = {sesja} AND UZYCIE = {uzycie}))");
            if (columns.Contains("DATA"))
                filters.Add($"NOT EXISTS (SELECT 1 FROM ANAL_ZAZNACZONE WHERE ID_SESJI = {sesja} AND DATA_OD IS NOT NULL AND (DATA < DATA_OD OR DATA > DATA_DO))");
            var used = levels.Select(l => (string)l[4]).Concat(stored.Select(m => (string)m[2])).Distinct().ToList();
            string query = "SELECT " + string.Join(", ", used.Select(c => "[" + c + "]")) + " FROM [dbo].[" + source + "]"
                + (filters.Count > 0 ? " WHERE " + string.Join(" AND ", filters) : "");

            var dsvColumns = levels.Select(l => (string)l[4]).Distinct().Select(c => Col(c, "xs_string"))
                .Concat(stored.Select(m => (string)m[2]).Distinct().Select(c => Col(c, "xs_decimal")));
            var schema = E("xs_schema", new XAttribute("id", "DSV"), new XAttribute("_xmlns", ""), new XAttribute("_xmlns_xs", "http://www.w3.org/2001/XMLSchema"),
                new XAttribute("_xmlns_msdata", "urn:schemas-microsoft-com:xml-msdata"), new XAttribute("_xmlns_msprop", "urn:schemas-microsoft-com:xml-msprop"),
                E("xs_element", new XAttribute("name", "DSV"), new XAttribute("_msdata_IsDataSet", "true"), new XAttribute("_msdata_UseCurrentLocale", "true"),
                    E("xs_complexType", E("xs_choice", new XAttribute("minOccurs", "0"), new XAttribute("maxOccurs", "unbounded"),
                        E("xs_element", new XAttribute("name", "FAKT"), new XAttribute("msprop_QueryDefinition", query), new XAttribute("msprop_DbTableName", source),
                            new XAttribute("msprop_FriendlyName", source), new XAttribute("msprop_TableType", "View"),
                            E("xs_complexType", E("xs_sequence", dsvColumns)))))));

            var dims = levels.GroupBy(l => Convert.ToInt64(l[0])).ToList();
            var dimensions = dims.Select(g => E("Dimension", E("ID", "W" + g.Key), E("Name", (string)g.First()[1]),
                E("Source", new XAttribute("xsi_type", "DataSourceViewBinding"), E("DataSourceViewID", "DSV")),
                E("Attributes", g.Select((l, i) => E("Attribute", E("ID", "P" + l[2]), E("Name", (string)l[3]),
                    i == g.Count() - 1 ? E("Usage", "Key") : null, Binding((string)l[4], "WChar")))),
                E("Hierarchies", E("Hierarchy", E("ID", "H" + g.Key), E("Name", (string)g.First()[1]),
                    E("Levels", g.Select(l => E("Level", E("ID", "P" + l[2]), E("Name", (string)l[3]), E("SourceAttributeID", "P" + l[2]))))))));

            var measureElements = stored.Select(m => E("Measure", E("ID", "M" + m[0]), E("Name", (string)m[1]), E("AggregateFunction", (string)m[3]),
                E("DataType", "Double"), E("Source", E("DataType", "Double"), E("Source", new XAttribute("xsi_type", "ColumnBinding"), E("TableID", "FAKT"), E("ColumnID", (string)m[2])))));
            var groupDims = dims.Select(g => E("Dimension", new XAttribute("xsi_type", "RegularMeasureGroupDimension"), E("CubeDimensionID", "W" + g.Key),
                E("Attributes", E("Attribute", E("AttributeID", "P" + g.Last()[2]), Binding((string)g.Last()[4], "WChar"), E("Type", "Granularity")))));
            string script = "CALCULATE;" + string.Concat(measures.Where(m => Convert.ToInt64(m[4] ?? 0L) == 1 && m[5] != null)
                .Select(m => "\nCREATE MEMBER CURRENTCUBE.[Measures].[" + m[1] + "] AS " + m[5] + ";"));

            var cube = E("Cube", E("ID", "Analiza"), E("Name", (string)a[0][0]),
                E("Dimensions", dims.Select(g => E("Dimension", E("ID", "W" + g.Key), E("Name", (string)g.First()[1]), E("DimensionID", "W" + g.Key)))),
                E("MeasureGroups", E("MeasureGroup", E("ID", "Fakty"), E("Name", "Fakty"), E("Measures", measureElements), E("Dimensions", groupDims),
                    E("Partitions", E("Partition", E("ID", "Fakty"), E("Name", "Fakty"),
                        E("Source", new XAttribute("xsi_type", "DsvTableBinding"), E("DataSourceViewID", "DSV"), E("TableID", "FAKT")))))),
                E("MdxScripts", E("MdxScript", E("ID", "MdxScript"), E("Name", "MdxScript"), E("Commands", E("Command", E("Text", script))))),
                kpis.Count == 0 ? null : E("Kpis", kpis.Select(k => E("Kpi", E("ID", "K" + k[0]), E("Name", (string)k[1]), E("Description", k[2] as string ?? ""),
                    E("Value", k[3] as string ?? ""), k[4] == null ? null : E("Goal", (string)k[4]), k[5] == null ? null : E("Status", (string)k[5]),
                    k[6] == null ? null : E("Trend", (string)k[6])))));

            var batch = E("Batch", new XAttribute("_xmlns_xsd", "http://www.w3.org/2001/XMLSchema"), new XAttribute("_xmlns_xsi", "http://www.w3.org/2001/XMLSchema-instance"),
                E("Create", new XAttribute("AllowOverwrite", "true"), E("ObjectDefinition", E("Database", E("ID", "NewCube"), E("Name", "NewCube"),
                    E("DataSources", E("DataSource", new XAttribute("xsi_type", "RelationalDataSource"), E("ID", "DS"), E("Name", "DS"),
                        E("ConnectionString", "_connectionString_"),
                        E("ImpersonationInfo", E("ImpersonationMode", "ImpersonateCurrentUser"), E("Password", "PASSWORD_PLACEHOLDER")))),
                    E("DataSourceViews", E("DataSourceView", E("ID", "DSV"), E("Name", "DSV"), E("DataSourceID", "DS"), E("Schema", schema))),
                    E("Dimensions", dimensions),
                    E("Cubes", cube)))),
                E("Parallel", E("Process", E("Object", E("DatabaseID", "NewCube")), E("Type", "ProcessFull"))));
            return batch.ToString(SaveOptions.DisableFormatting);
        }

        static XElement Col(string name, string type) =>
            E("xs_element", new XAttribute("name", name), new XAttribute("msprop_FriendlyName", name), new XAttribute("msprop_DbColumnName", name),
                new XAttribute("type", type), new XAttribute("minOccurs", "0"));
    }
}
