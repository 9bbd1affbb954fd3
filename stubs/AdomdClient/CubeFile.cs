// Stand-in for the local cube file (.cub) that the MSOLAP engine writes: the stand-in keeps a cube as plain XML.
//
// The file (UTF-8 XML), written by LocalCubeEngine from an XMLA Create (+ Process) batch:
//   <CubeFile Catalog="database Name" DatabaseID="database ID">
//     <Cube Name="cube Name">
//       <Attribute Dimension="cube dimension Name" Name="attribute Name" Type="System.String" />
//       <Measure Name="measure Name" Aggregate="Sum" Type="System.Decimal" />
//       <Measure Name="calculated member Name" Expression="[Measures].[a]-[Measures].[b]" Type="System.Decimal" />
//       <Row f0="value" f1="12.5" />
//     </Cube>
//   </CubeFile>
// Attribute and Measure elements are the cube's fields, in order; field i of a row is the row's attribute "f" + i
// (absent = NULL). Values are written in the invariant culture (dates as ISO 8601 "o") and read back as Type.
// An unprocessed cube has no Row elements. Aggregate is the measure's ASSL AggregateFunction (Sum, Count, Min,
// Max, DistinctCount, ...), left for the reader to apply. A calculated member of the cube's MdxScript is a Measure with
// the member's Expression instead of an Aggregate; its rows hold no value, the reader computes it.
// Readers: CubeFile.Load(path) gives Catalog and Cubes; a cube gives Name, Fields (Dimension is null for a measure,
// Aggregate is null for an attribute) and Rows (one object[] per row, in Fields order, null for NULL).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Microsoft.AnalysisServices.AdomdClient
{
    public class CubeFile
    {
        public string Catalog;
        internal string DatabaseID;
        public List<Cube> Cubes = new List<Cube>();

        public class Cube
        {
            public string Name;
            public List<Field> Fields = new List<Field>();
            public List<object[]> Rows = new List<object[]>();
        }

        public class Field
        {
            public string Dimension;
            public string Name;
            public string Aggregate;
            public string Expression;
            public Type Type;
            internal string Table;
            internal string Column;
        }

        public static CubeFile Load(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            CubeFile file = new CubeFile { Catalog = doc.DocumentElement.GetAttribute("Catalog"), DatabaseID = doc.DocumentElement.GetAttribute("DatabaseID") };
            foreach (XmlElement c in doc.DocumentElement.SelectNodes("Cube"))
            {
                Cube cube = new Cube { Name = c.GetAttribute("Name") };
                foreach (XmlElement f in c.SelectNodes("Attribute|Measure"))
                    cube.Fields.Add(new Field
                    {
                        Dimension = f.Name == "Attribute" ? f.GetAttribute("Dimension") : null,
                        Name = f.GetAttribute("Name"),
                        Aggregate = f.Name == "Measure" && !f.HasAttribute("Expression") ? f.GetAttribute("Aggregate") : null,
                        Expression = f.HasAttribute("Expression") ? f.GetAttribute("Expression") : null,
                        Type = Type.GetType(f.GetAttribute("Type"))
                    });
                foreach (XmlElement r in c.SelectNodes("Row"))
                {
                    object[] row = new object[cube.Fields.Count];
                    for (int i = 0; i < row.Length; i++)
                    {
                        XmlAttribute a = r.GetAttributeNode("f" + i);
                        if (a != null)
                            row[i] = cube.Fields[i].Type == typeof(DateTime) ? DateTime.Parse(a.Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind) : Convert.ChangeType(a.Value, cube.Fields[i].Type, CultureInfo.InvariantCulture);
                    }
                    cube.Rows.Add(row);
                }
                file.Cubes.Add(cube);
            }
            return file;
        }

        internal void Save(string path)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter w = XmlWriter.Create(path, settings))
            {
                w.WriteStartElement("CubeFile");
                w.WriteAttributeString("Catalog", Catalog);
                w.WriteAttributeString("DatabaseID", DatabaseID);
                foreach (Cube cube in Cubes)
                {
                    w.WriteStartElement("Cube");
                    w.WriteAttributeString("Name", cube.Name);
                    foreach (Field f in cube.Fields)
                    {
                        w.WriteStartElement(f.Dimension != null ? "Attribute" : "Measure");
                        if (f.Dimension != null)
                            w.WriteAttributeString("Dimension", f.Dimension);
                        w.WriteAttributeString("Name", f.Name);
                        if (f.Expression != null)
                            w.WriteAttributeString("Expression", f.Expression);
                        else if (f.Dimension == null)
                            w.WriteAttributeString("Aggregate", f.Aggregate);
                        w.WriteAttributeString("Type", f.Type.FullName);
                        w.WriteEndElement();
                    }
                    foreach (object[] row in cube.Rows)
                    {
                        w.WriteStartElement("Row");
                        for (int i = 0; i < row.Length; i++)
                            if (row[i] != null)
                                w.WriteAttributeString("f" + i, row[i] is DateTime ? ((DateTime)row[i]).ToString("o") : Convert.ToString(row[i], CultureInfo.InvariantCulture));
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }
    }
}
