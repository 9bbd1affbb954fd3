// Stand-in for DevExpress XtraPrinting and XtraPrintingLinks (PrintingSystem, links, page header/footer, export options): links gather the rows of their components, print them through PrintDocument and export them
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.Export;
using DevExpress.Utils;

namespace DevExpress.Export
{
    public enum ExportType { Default, DataAware, WYSIWYG }
}

namespace DevExpress.XtraPrinting
{
    // A component a link can print: its rows, the first one holding the captions.
    public interface IPrintable
    {
        List<object[]> GetPrintRows();
    }

    public enum VerticalContentSplitting { Exact, Smart }
    public enum BrickAlignment { None, Near, Center, Far }
    public enum XlsExportMode { SingleFile, SingleFilePageByPage, DifferentFiles }
    public enum XlsxExportMode { SingleFile, SingleFilePageByPage, SingleFilePageByPageAndDifferentSheets }
    public enum ImageExportMode { SingleFile, SingleFilePageByPage, DifferentFiles }
    public enum TextExportMode { Value, Text }

    public class Margins : System.Drawing.Printing.Margins
    {
        public Margins(int left, int right, int top, int bottom) : base(left, right, top, bottom) { }
    }

    public class XlsExportOptions
    {
        public bool ShowGridLines { get; set; }
        public TextExportMode TextExportMode { get; set; }
        public XlsExportMode ExportMode { get; set; }
        public bool RawDataMode { get; set; }
    }

    public class XlsExportOptionsEx : XlsExportOptions
    {
        public ExportType ExportType { get; set; }
    }

    public class XlsxExportOptions
    {
        public bool ShowGridLines { get; set; }
        public TextExportMode TextExportMode { get; set; }
        public XlsxExportMode ExportMode { get; set; }
        public bool RawDataMode { get; set; }
    }

    public class XlsxExportOptionsEx : XlsxExportOptions
    {
        public ExportType ExportType { get; set; }
        public DefaultBoolean AllowGrouping { get; set; }
        public DefaultBoolean AllowFixedColumnHeaderPanel { get; set; }
        public DefaultBoolean AllowFixedColumns { get; set; }
    }

    public class ImageExportOptions
    {
        public int Resolution { get; set; } = 96;
        public ImageFormat Format { get; set; } = ImageFormat.Png;
        public ImageExportMode ExportMode { get; set; }
    }

    public class PrintingSystem : Component
    {
        public PrintingSystem() { }
        /// <summary>
        /// The container is kept only for disposal. This PrintingSystem holds no document, pages or
        /// export settings, unlike the real one that links build their pages into.
        /// </summary>
        public PrintingSystem(IContainer container) { if (container != null) container.Add(this); }
    }

    public abstract class PageArea
    {
        public List<string> Content { get; } = new List<string>();
        public BrickAlignment LineAlignment { get; set; }
        public Font Font { get; set; }
    }
    public class PageHeaderArea : PageArea { }
    public class PageFooterArea : PageArea { }

    public class PageHeaderFooter
    {
        public PageHeaderFooter() : this(new PageHeaderArea(), new PageFooterArea()) { }
        public PageHeaderFooter(PageHeaderArea header, PageFooterArea footer) { Header = header; Footer = footer; }
        public PageHeaderArea Header { get; private set; }
        public PageFooterArea Footer { get; private set; }
    }

    public abstract class LinkBase : Component
    {
        List<object[]> rows;
        protected LinkBase() { }
        protected LinkBase(PrintingSystem ps) { PrintingSystem = ps; }

        public PrintingSystem PrintingSystem { get; set; }
        public bool Landscape { get; set; }
        public System.Drawing.Printing.Margins Margins { get; set; } = new System.Drawing.Printing.Margins(100, 100, 100, 100);
        public PageHeaderFooter PageHeaderFooter { get; set; }
        public VerticalContentSplitting VerticalContentSplitting { get; set; }

        internal abstract List<object[]> CreateRows();
        internal abstract List<IPrintable> Components();

        public void CreateDocument() { rows = CreateRows(); }
        internal List<object[]> Rows { get { if (rows == null) CreateDocument(); return rows; } }

        public void ExportToText(string path) { ExportWriter.WriteText(path, Rows); }
        public void ExportToHtml(string path) { ExportWriter.WriteHtml(path, Rows); }
        public void ExportToMht(string path) { ExportWriter.WriteMht(path, Rows); }
        public void ExportToRtf(string path) { ExportWriter.WriteRtf(path, Rows); }
        public void ExportToPdf(string path) { ExportWriter.WritePdf(path, Rows, Landscape); }
        /// <summary>
        /// The options argument is ignored here, unlike DevExpress, where it sets the export mode
        /// and grid lines.
        /// </summary>
        public void ExportToXls(string path, XlsExportOptions options) { ExportWriter.WriteXls(path, Rows); }
        /// <summary>
        /// The options are ignored and the sheet name is fixed, whereas the real exporter applies
        /// the XlsxExportOptions it is given.
        /// </summary>
        public void ExportToXlsx(string path, XlsxExportOptions options) { ExportWriter.WriteXlsx(path, Rows, "Arkusz1"); }
        public void ExportToImage(string path, ImageExportOptions options) { ExportWriter.WriteImage(path, Components(), options ?? new ImageExportOptions()); }

        public void PrintDlg()
        {
            using (PrintDocument doc = CreatePrintDocument())
            using (PrintDialog dlg = new PrintDialog { Document = doc, UseEXDialog = true })
                if (dlg.ShowDialog() == DialogResult.OK)
                    try { doc.Print(); }
                    catch (InvalidPrinterException ex) { MessageBox.Show(ex.Message, "Drukowanie", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        }

        // Pages drawn on screen at 100 dots an inch, one at a time, with a button that prints them.
        public void ShowPreviewDialog()
        {
            // A plain WinForms form with a page number box and a print button stands in for the
            // DevExpress print preview window, which has no zoom, export or page setup here.
            using (Form f = new Form { Text = "Podgląd wydruku", Width = 900, Height = 700, StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false })
            {
                Size paper = Landscape ? new Size(1169, 827) : new Size(827, 1169);
                Rectangle r = new Rectangle(Margins.Left, Margins.Top, paper.Width - Margins.Left - Margins.Right, paper.Height - Margins.Top - Margins.Bottom);
                PictureBox picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BackColor = SystemColors.AppWorkspace };
                FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
                NumericUpDown page = new NumericUpDown { Minimum = 1, Maximum = 1, Width = 60 };
                Button print = new Button { Text = "Drukuj...", AutoSize = true };
                Action show = () =>
                {
                    Bitmap b = new Bitmap(paper.Width, paper.Height);
                    int pages;
                    using (Graphics g = Graphics.FromImage(b)) { g.Clear(Color.White); DrawPage(g, r, (int)page.Value, out pages); }
                    page.Maximum = pages;
                    if (picture.Image != null) picture.Image.Dispose();
                    picture.Image = b;
                };
                page.ValueChanged += (s, e) => show();
                print.Click += (s, e) => PrintDlg();
                bar.Controls.AddRange(new Control[] { new Label { Text = "Strona", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, page, print });
                f.Controls.Add(picture);
                f.Controls.Add(bar);
                show();
                f.ShowDialog();
                if (picture.Image != null) picture.Image.Dispose();
            }
        }

        internal PrintDocument CreatePrintDocument()
        {
            PrintDocument doc = new PrintDocument();
            doc.DefaultPageSettings.Landscape = Landscape;
            doc.DefaultPageSettings.Margins = Margins;
            int page = 0;
            doc.BeginPrint += (s, e) => page = 0;
            doc.PrintPage += (s, e) => { int pages; DrawPage(e.Graphics, e.MarginBounds, ++page, out pages); e.HasMorePages = page < pages; };
            return doc;
        }

        // One page of rows, a line a row, with the page header and footer texts at left, centre and right.
        internal void DrawPage(Graphics g, Rectangle r, int page, out int pages)
        {
            List<object[]> all = Rows;
            using (Font f = new Font("Arial", 8))
            {
                int line = f.Height + 2, perPage = Math.Max(1, r.Height / line - 4);
                pages = Math.Max(1, (all.Count + perPage - 1) / perPage);
                DrawArea(g, PageHeaderFooter == null ? null : PageHeaderFooter.Header, new Rectangle(r.Left, r.Top - line * 2, r.Width, line * 2), page, pages, f);
                DrawArea(g, PageHeaderFooter == null ? null : PageHeaderFooter.Footer, new Rectangle(r.Left, r.Bottom, r.Width, line * 2), page, pages, f);
                int y = r.Top;
                for (int i = (page - 1) * perPage; i < all.Count && i < page * perPage; i++, y += line)
                    g.DrawString(ExportWriter.Line(all[i], "    "), f, Brushes.Black, new RectangleF(r.Left, y, r.Width, line));
            }
        }

        static void DrawArea(Graphics g, PageArea area, Rectangle r, int page, int pages, Font font)
        {
            if (area == null) return;
            StringAlignment[] align = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
            for (int i = 0; i < area.Content.Count && i < 3; i++)
            {
                if (string.IsNullOrEmpty(area.Content[i])) continue;
                string text = area.Content[i].Replace("[Strona # z #]", page + " z " + pages).Replace("[Data wydruku]", DateTime.Now.ToShortDateString() + " ").Replace("[Czas wydruku]", DateTime.Now.ToShortTimeString());
                using (StringFormat sf = new StringFormat { Alignment = align[i] })
                    g.DrawString(text, area.Font ?? font, Brushes.Black, r, sf);
            }
        }
    }

    public class Link : LinkBase
    {
        public Link() { }
        public Link(PrintingSystem ps) : base(ps) { }
        /// <summary>
        /// A bare Link produces no rows at all in this stub, whereas the real Link builds its
        /// content through events such as CreateDetailArea that the caller handles.
        /// </summary>
        internal override List<object[]> CreateRows() { return new List<object[]>(); }
        internal override List<IPrintable> Components() { return new List<IPrintable>(); }
    }

    public class PrintableComponentLink : LinkBase
    {
        public PrintableComponentLink() { }
        public PrintableComponentLink(PrintingSystem ps) : base(ps) { }
        public IPrintable Component { get; set; }
        internal override List<object[]> CreateRows() { return Component == null ? new List<object[]>() : Component.GetPrintRows(); }
        internal override List<IPrintable> Components() { List<IPrintable> l = new List<IPrintable>(); if (Component != null) l.Add(Component); return l; }
    }
}

namespace DevExpress.XtraPrintingLinks
{
    using DevExpress.XtraPrinting;

    public class LinkCollection : CollectionBase
    {
        public LinkBase this[int index] { get { return (LinkBase)List[index]; } }
        public int Add(LinkBase link) { return List.Add(link); }
        public void AddRange(object[] links) { foreach (object o in links) if (o is LinkBase) Add((LinkBase)o); }
    }

    // Its links one after another, an empty row between them.
    public class CompositeLink : LinkBase
    {
        public CompositeLink() { }
        public CompositeLink(PrintingSystem ps) : base(ps) { }
        public LinkCollection Links { get; } = new LinkCollection();

        internal override List<object[]> CreateRows()
        {
            List<object[]> rows = new List<object[]>();
            foreach (LinkBase l in Links)
            {
                if (rows.Count > 0) rows.Add(new object[0]);
                rows.AddRange(l.CreateRows());
            }
            return rows;
        }

        internal override List<IPrintable> Components()
        {
            List<IPrintable> l = new List<IPrintable>();
            foreach (LinkBase link in Links) l.AddRange(link.Components());
            return l;
        }
    }
}
