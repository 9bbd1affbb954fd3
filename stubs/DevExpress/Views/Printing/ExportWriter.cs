// Stand-in for the DevExpress XtraPrinting exporters: rows written in the plainest form of each format (text, HTML, MHT, RTF, PDF, XLS, XLSX, image)
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;

namespace DevExpress.XtraPrinting
{
    internal static class ExportWriter
    {
        static string Text(object v)
        {
            if (v == null || v is DBNull) return "";
            if (v is IFormattable) return ((IFormattable)v).ToString(null, CultureInfo.CurrentCulture);
            return v.ToString();
        }

        static bool IsNumber(object v) { return v is decimal || v is double || v is float || v is int || v is long || v is short || v is byte; }

        internal static string Line(object[] row, string separator) { return string.Join(separator, row.Select(Text).ToArray()); }

        public static void WriteText(string path, List<object[]> rows)
        {
            File.WriteAllLines(path, rows.Select(r => Line(r, "\t")).ToArray(), Encoding.UTF8);
        }

        static string Html(List<object[]> rows)
        {
            StringBuilder sb = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body><table border=\"1\" cellspacing=\"0\">\r\n");
            for (int i = 0; i < rows.Count; i++)
            {
                string tag = i == 0 ? "th" : "td";
                sb.Append("<tr>");
                foreach (object v in rows[i]) sb.Append("<" + tag + ">" + SecurityElement.Escape(Text(v)) + "</" + tag + ">");
                sb.Append("</tr>\r\n");
            }
            return sb.Append("</table></body></html>").ToString();
        }

        public static void WriteHtml(string path, List<object[]> rows) { File.WriteAllText(path, Html(rows), Encoding.UTF8); }

        public static void WriteMht(string path, List<object[]> rows)
        {
            string body = Convert.ToBase64String(Encoding.UTF8.GetBytes(Html(rows)), Base64FormattingOptions.InsertLineBreaks);
            File.WriteAllText(path, "MIME-Version: 1.0\r\nContent-Type: multipart/related; boundary=\"part\"\r\n\r\n--part\r\nContent-Type: text/html; charset=\"utf-8\"\r\nContent-Transfer-Encoding: base64\r\nContent-Location: file:///export.htm\r\n\r\n" + body + "\r\n--part--\r\n", Encoding.ASCII);
        }

        public static void WriteRtf(string path, List<object[]> rows)
        {
            StringBuilder sb = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\fs18" + "\r\n");
            foreach (object[] row in rows)
            {
                sb.Append(@"\trowd");
                for (int i = 1; i <= Math.Max(1, row.Length); i++) sb.Append(@"\clbrdrt\brdrs\clbrdrl\brdrs\clbrdrb\brdrs\clbrdrr\brdrs\cellx" + i * 1800);
                foreach (object v in row)
                {
                    sb.Append(@"\pard\intbl ");
                    foreach (char c in Text(v)) sb.Append(c == '\\' || c == '{' || c == '}' ? "\\" + c : c > 127 ? @"\u" + (int)c + "?" : c.ToString());
                    sb.Append(@"\cell ");
                }
                if (row.Length == 0) sb.Append(@"\pard\intbl\cell ");
                sb.Append("\\row\r\n");
            }
            File.WriteAllText(path, sb.Append("}").ToString(), Encoding.ASCII);
        }

        // Helvetica text lines, as many pages as the rows need; letters outside Latin-1 lose their marks.
        public static void WritePdf(string path, List<object[]> rows, bool landscape)
        {
            // Paper is fixed at A4 in points, and the link's margins, header and footer never
            // reach this method; only the landscape flag does. The real PDF export takes page
            // size, margins and page header and footer from the link's page settings.
            int w = landscape ? 842 : 595, h = landscape ? 595 : 842, perPage = (h - 80) / 12;
            List<string> lines = rows.Select(r => Line(r, "   ")).ToList();
            if (lines.Count == 0) lines.Add("");
            List<string> objects = new List<string>();
            int pages = (lines.Count + perPage - 1) / perPage;
            string kids = string.Join(" ", Enumerable.Range(0, pages).Select(p => (4 + p * 2) + " 0 R").ToArray());
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            for (int p = 0; p < pages; p++)
            {
                StringBuilder s = new StringBuilder("BT /F1 9 Tf 40 " + (h - 40) + " Td 12 TL\n");
                foreach (string l in lines.Skip(p * perPage).Take(perPage)) s.Append("(" + PdfText(l) + ") '\n");
                s.Append("ET");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + w + " " + h + "] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + p * 2) + " 0 R >>");
                objects.Add("<< /Length " + s.Length + " >>\nstream\n" + s + "\nendstream");
            }
            Encoding latin1 = Encoding.GetEncoding(1252);
            using (MemoryStream ms = new MemoryStream())
            {
                List<long> offsets = new List<long>();
                Action<string> put = t => { byte[] b = latin1.GetBytes(t); ms.Write(b, 0, b.Length); };
                put("%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++) { offsets.Add(ms.Position); put((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n"); }
                long xref = ms.Position;
                put("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long o in offsets) put(o.ToString("0000000000") + " 00000 n \n");
                put("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                File.WriteAllBytes(path, ms.ToArray());
            }
        }

        static string PdfText(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c0 in s.Replace('ł', 'l').Replace('Ł', 'L').Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c0) == UnicodeCategory.NonSpacingMark) continue;
                char c = c0 > 255 ? '?' : c0;
                if (c == '(' || c == ')' || c == '\\') sb.Append('\\');
                sb.Append(c);
            }
            return sb.ToString();
        }

        // BIFF2 worksheet stream: LABEL and NUMBER records, code page 1250.
        public static void WriteXls(string path, List<object[]> rows)
        {
            Encoding cp = Encoding.GetEncoding(1250);
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                Action<int, byte[]> rec = (type, data) => { w.Write((ushort)type); w.Write((ushort)data.Length); w.Write(data); };
                rec(0x0009, new byte[] { 0x02, 0x00, 0x10, 0x00 });
                rec(0x0042, BitConverter.GetBytes((ushort)1250));
                // Rows past 65535 and columns past 256 are dropped without notice, text is cut to
                // 255 bytes, and no cell formats are written.
                for (int r = 0; r < rows.Count && r < 65535; r++)
                    for (int c = 0; c < rows[r].Length && c < 256; c++)
                    {
                        object v = rows[r][c];
                        if (v == null || v is DBNull) continue;
                        MemoryStream d = new MemoryStream();
                        d.Write(BitConverter.GetBytes((ushort)r), 0, 2);
                        d.Write(BitConverter.GetBytes((ushort)c), 0, 2);
                        d.Write(new byte[3], 0, 3);
                        if (IsNumber(v)) { d.Write(BitConverter.GetBytes(Convert.ToDouble(v)), 0, 8); rec(0x0003, d.ToArray()); continue; }
                        byte[] t = cp.GetBytes(Text(v));
                        if (t.Length > 255) Array.Resize(ref t, 255);
                        d.WriteByte((byte)t.Length);
                        d.Write(t, 0, t.Length);
                        rec(0x0004, d.ToArray());
                    }
                rec(0x000A, new byte[0]);
            }
        }

        public static void WriteXlsx(string path, List<object[]> rows, string sheetName)
        {
            StringBuilder sheet = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            for (int r = 0; r < rows.Count; r++)
            {
                sheet.Append("<row r=\"" + (r + 1) + "\">");
                for (int c = 0; c < rows[r].Length; c++)
                {
                    object v = rows[r][c];
                    if (v == null || v is DBNull) continue;
                    string refName = ColumnName(c) + (r + 1);
                    // Numbers become numeric cells and everything else inline strings, with no
                    // styles, column widths or shared strings. The real XLSX export carries the
                    // document's formatting.
                    if (IsNumber(v)) sheet.Append("<c r=\"" + refName + "\"><v>" + Convert.ToString(v, CultureInfo.InvariantCulture) + "</v></c>");
                    else sheet.Append("<c r=\"" + refName + "\" t=\"inlineStr\"><is><t>" + SecurityElement.Escape(Text(v)) + "</t></is></c>");
                }
                sheet.Append("</row>");
            }
            sheet.Append("</sheetData></worksheet>");
            if (File.Exists(path)) File.Delete(path);
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                Action<string, string> add = (name, text) => { using (StreamWriter sw = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false))) sw.Write(text); };
                add("[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                add("_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                add("xl/workbook.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"" + SecurityElement.Escape(sheetName) + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                add("xl/_rels/workbook.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                add("xl/worksheets/sheet1.xml", sheet.ToString());
            }
        }

        static string ColumnName(int c) { return c < 26 ? ((char)('A' + c)).ToString() : ColumnName(c / 26 - 1) + (char)('A' + c % 26); }

        // Each component one under another: a chart as it draws itself, others as lines of their rows.
        public static void WriteImage(string path, List<IPrintable> components, ImageExportOptions options)
        {
            // Each component is drawn as its own strip of plain text or chart, with no page
            // margins, header or footer. The real image export renders the printed pages of the
            // document.
            List<Bitmap> parts = new List<Bitmap>();
            foreach (IPrintable c in components)
            {
                XtraCharts.ChartControl chart = c as XtraCharts.ChartControl;
                List<object[]> rows = chart == null ? c.GetPrintRows() : null;
                Bitmap b = chart != null ? new Bitmap(Math.Max(100, chart.Width), Math.Max(100, chart.Height)) : new Bitmap(800, Math.Max(1, rows.Count) * 16 + 8);
                using (Graphics g = Graphics.FromImage(b))
                using (Font f = new Font("Arial", 9))
                {
                    g.Clear(Color.White);
                    if (chart != null) chart.Render(g, new Rectangle(0, 0, b.Width, b.Height));
                    else for (int i = 0; i < rows.Count; i++) g.DrawString(Line(rows[i], "   "), f, Brushes.Black, 4, 4 + i * 16);
                }
                parts.Add(b);
            }
            if (parts.Count == 0) parts.Add(new Bitmap(1, 1));
            using (Bitmap all = new Bitmap(parts.Max(p => p.Width), parts.Sum(p => p.Height)))
            {
                all.SetResolution(options.Resolution, options.Resolution);
                using (Graphics g = Graphics.FromImage(all))
                {
                    g.Clear(Color.White);
                    int y = 0;
                    foreach (Bitmap p in parts) { g.DrawImage(p, 0, y, p.Width, p.Height); y += p.Height; p.Dispose(); }
                }
                all.Save(path, options.Format);
            }
        }
    }
}
