// Stand-in for DevExpress XtraCharts (ChartControl, titles, series template, legend, diagrams, designer, print options): chart settings kept, saved and loaded as XML; the control shows its titles and its pivot's rows as bars
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraCharts.Printing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraCharts.Printing
{
    public enum PrintSizeMode { None, Stretch, Zoom }
}

namespace DevExpress.XtraCharts
{
    public enum PointView { Undefined, Argument, Values, ArgumentAndValues, SeriesName }

    public class ChartTitle
    {
        public string Text { get; set; } = "";
    }

    public class ChartTitleCollection : CollectionBase
    {
        readonly Control owner;
        internal ChartTitleCollection(Control owner) { this.owner = owner; }
        public ChartTitle this[int index] { get { return (ChartTitle)List[index]; } }
        public int Add(ChartTitle title) { int i = List.Add(title); owner.Invalidate(); return i; }
        protected override void OnClearComplete() { owner.Invalidate(); }
    }

    // A change of the labels repaints the chart that holds them.
    public class SeriesLabelBase
    {
        string pattern = "";
        internal Action Changed;
        public string TextPattern { get { return pattern; } set { pattern = value ?? ""; if (Changed != null) Changed(); } }
    }

    public class SeriesBase
    {
        DefaultBoolean labels;
        public SeriesBase() { Label.Changed = () => { if (Changed != null) Changed(); }; }
        internal Action Changed;
        public DefaultBoolean LabelsVisibility { get { return labels; } set { labels = value; if (Changed != null) Changed(); } }
        public bool ActualLabelsVisibility { get { return LabelsVisibility == DefaultBoolean.True; } }
        public SeriesLabelBase Label { get; } = new SeriesLabelBase();
    }

    public class Series : SeriesBase { }

    public class Legend
    {
        public string Name { get; set; } = "";
        public int LegendID { get; set; }
        public double MaxHorizontalPercentage { get; set; } = 100;
    }

    public class Diagram { }
    public class XYDiagram : Diagram { }

    public class Diagram3D : Diagram
    {
        public bool RuntimeRotation { get; set; }
        public bool RuntimeZooming { get; set; }
        public bool RuntimeScrolling { get; set; }
    }

    public class AxisLabel3D
    {
        public int Angle { get; set; }
        public DefaultBoolean EnableAntialiasing { get; set; }
    }

    public class Axis3D
    {
        public AxisLabel3D Label { get; } = new AxisLabel3D();
    }

    public class XYDiagram3D : Diagram3D
    {
        public Axis3D AxisX { get; } = new Axis3D();
    }

    public class ChartOptionsPrint
    {
        public PrintSizeMode SizeMode { get; set; }
    }

    public class ChartControl : Control, ISupportInitialize, IPrintable
    {
        object dataSource;

        public ChartControl()
        {
            Titles = new ChartTitleCollection(this);
            SeriesTemplate.Changed = Invalidate;
            Diagram = new XYDiagram();
            BackColor = Color.White;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        // A pivot source repaints the chart when its shown rows change.
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                PivotGridControl pivot = dataSource as PivotGridControl;
                if (pivot != null) pivot.RowsChanged -= OnPivotChanged;
                dataSource = value;
                pivot = value as PivotGridControl;
                if (pivot != null) pivot.RowsChanged += OnPivotChanged;
                Invalidate();
            }
        }

        void OnPivotChanged(object sender, EventArgs e) { Invalidate(); }

        public ChartTitleCollection Titles { get; private set; }
        public SeriesBase SeriesTemplate { get; } = new SeriesBase();
        public Series[] SeriesSerializable { get; set; } = new Series[0];
        public Legend Legend { get; } = new Legend();
        public Diagram Diagram { get; set; }
        public ChartOptionsPrint OptionsPrint { get; } = new ChartOptionsPrint();

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so every change repaints at once, whereas
        /// DevExpress ChartControl holds back updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Render(e.Graphics, ClientRectangle);
        }

        // The titles, centred at the top, then the points, in a frame.
        internal void Render(Graphics g, Rectangle r)
        {
            // Only the titles and the pivot bars are drawn here; Legend, Diagram and
            // SeriesSerializable play no part, unlike DevExpress, which draws the legend and the
            // chosen 2D or 3D diagram.
            int y = r.Top + 4;
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center })
            {
                foreach (ChartTitle t in Titles)
                {
                    g.DrawString(t.Text, Font, Brushes.Black, new RectangleF(r.Left, y, r.Width, Font.Height), sf);
                    y += Font.Height + 2;
                }
                DrawPoints(g, Rectangle.FromLTRB(r.Left + 8, y + 4, r.Right - 8, r.Bottom - 6), sf);
            }
            g.DrawRectangle(Pens.Gray, r.Left, r.Top, r.Width - 1, r.Height - 1);
        }

        static readonly Brush[] colors = { Brushes.SteelBlue, Brushes.IndianRed, Brushes.SeaGreen, Brushes.Goldenrod, Brushes.MediumPurple };

        static bool IsNumber(object v) { return v is decimal || v is double || v is float || v is int || v is long || v is short || v is byte; }

        // The pivot's shown rows as bars: a group a row (its texts the argument), a bar a number (its column the series),
        // labelled as TextPattern says when labels are shown.
        void DrawPoints(Graphics g, Rectangle r, StringFormat sf)
        {
            PivotGridControl pivot = DataSource as PivotGridControl;
            List<object[]> rows = pivot == null ? null : pivot.Rows(true, true, null);
            if (rows == null || rows.Count < 2 || r.Height < 3 * Font.Height) return;
            List<int> series = Enumerable.Range(0, rows[0].Length).Where(i => rows.Skip(1).Any(x => IsNumber(x[i]))).ToList();
            if (series.Count == 0) return;
            double max = Math.Max(1e-9, rows.Skip(1).SelectMany(x => series.Where(i => IsNumber(x[i])).Select(i => Math.Abs(Convert.ToDouble(x[i])))).DefaultIfEmpty(0).Max());
            int bottom = r.Bottom - Font.Height - 2, height = bottom - r.Top - Font.Height - 2;
            float group = (float)r.Width / (rows.Count - 1), bar = group * 0.8f / series.Count;
            for (int p = 1; p < rows.Count; p++)
            {
                object[] row = rows[p];
                string argument = string.Join(" ", Enumerable.Range(0, row.Length).Where(i => !series.Contains(i) && !(row[i] is DBNull)).Select(i => Convert.ToString(row[i])).ToArray());
                float left = r.Left + (p - 1) * group;
                g.DrawString(argument, Font, Brushes.Black, new RectangleF(left, bottom + 2, group, Font.Height), sf);
                for (int s = 0; s < series.Count; s++)
                {
                    if (!IsNumber(row[series[s]])) continue;
                    double v = Convert.ToDouble(row[series[s]]);
                    float x = left + group * 0.1f + s * bar, h = (float)(Math.Abs(v) / max * height);
                    g.FillRectangle(colors[s % colors.Length], x, bottom - h, Math.Max(1, bar - 2), h);
                    if (SeriesTemplate.ActualLabelsVisibility)
                        g.DrawString(Label(argument, Convert.ToString(rows[0][series[s]]), v), Font, Brushes.Black, new RectangleF(x - bar, bottom - h - Font.Height, bar * 3, Font.Height), sf);
                }
            }
        }

        // {A} the argument, {S} the series, {V} or {V:format} the value.
        string Label(string argument, string series, double value)
        {
            // Only the {A}, {S} and {V} placeholders are filled in this stub; any other
            // placeholder DevExpress accepts, such as {VP}, stays in the label text as written.
            string pattern = SeriesTemplate.Label.TextPattern.Length > 0 ? SeriesTemplate.Label.TextPattern : "{V}";
            return Regex.Replace(pattern.Replace("{A}", argument).Replace("{S}", series), @"\{V(?::([^}]*))?\}", m => value.ToString(m.Groups[1].Success ? m.Groups[1].Value : "G"));
        }

        public List<object[]> GetPrintRows()
        {
            List<object[]> rows = new List<object[]>();
            foreach (ChartTitle t in Titles) rows.Add(new object[] { t.Text });
            IPrintable data = DataSource as IPrintable;
            if (data != null) rows.AddRange(data.GetPrintRows());
            return rows;
        }

        public void SaveToStream(Stream stream)
        {
            // Only the label visibility, text pattern, diagram type name, legend name and titles
            // are written here, whereas DevExpress saves the chart's whole layout.
            XmlWriter w = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new System.Text.UTF8Encoding(false) });
            w.WriteStartElement("Chart");
            w.WriteAttributeString("LabelsVisibility", SeriesTemplate.LabelsVisibility.ToString());
            w.WriteAttributeString("TextPattern", SeriesTemplate.Label.TextPattern);
            w.WriteAttributeString("Diagram", Diagram == null ? "" : Diagram.GetType().Name);
            w.WriteAttributeString("Legend", Legend.Name);
            foreach (ChartTitle t in Titles) w.WriteElementString("Title", t.Text);
            w.WriteEndElement();
            w.Flush();
        }

        public void LoadFromStream(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            XmlElement root = doc.DocumentElement;
            DefaultBoolean labels;
            if (Enum.TryParse(root.GetAttribute("LabelsVisibility"), out labels)) SeriesTemplate.LabelsVisibility = labels;
            SeriesTemplate.Label.TextPattern = root.GetAttribute("TextPattern");
            Type diagram = typeof(Diagram).Assembly.GetType("DevExpress.XtraCharts." + root.GetAttribute("Diagram"));
            Diagram = diagram != null && typeof(Diagram).IsAssignableFrom(diagram) ? (Diagram)Activator.CreateInstance(diagram) : new XYDiagram();
            Legend.Name = root.GetAttribute("Legend");
            Titles.Clear();
            foreach (XmlElement t in root.SelectNodes("Title")) Titles.Add(new ChartTitle { Text = t.InnerText });
            DataSource = null;
        }
    }
}

namespace DevExpress.XtraCharts.Designer
{
    // The chart's settings in a plain dialog: first title, point labels and diagram kind.
    public class ChartDesigner
    {
        readonly ChartControl chart;
        public ChartDesigner(ChartControl chart) { this.chart = chart; }

        public DialogResult ShowDialog()
        {
            // A three-field dialog takes the place of the DevExpress chart designer, which edits
            // the whole chart; here only the first title, point labels and 2D or 3D diagram can
            // change.
            using (Form f = new Form { Text = "Kreator wykresu", Width = 360, Height = 200, StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                TextBox title = new TextBox { Left = 10, Top = 10, Width = 320, Text = chart.Titles.Count > 0 ? chart.Titles[0].Text : "" };
                CheckBox labels = new CheckBox { Left = 10, Top = 40, Width = 320, Text = "Etykiety punktów", Checked = chart.SeriesTemplate.ActualLabelsVisibility };
                ComboBox diagram = new ComboBox { Left = 10, Top = 70, Width = 320, DropDownStyle = ComboBoxStyle.DropDownList };
                diagram.Items.AddRange(new object[] { "2D", "3D" });
                diagram.SelectedIndex = chart.Diagram is Diagram3D ? 1 : 0;
                Button ok = new Button { Text = "OK", Left = 170, Top = 110, DialogResult = DialogResult.OK };
                Button cancel = new Button { Text = "Anuluj", Left = 255, Top = 110, DialogResult = DialogResult.Cancel };
                f.Controls.AddRange(new Control[] { title, labels, diagram, ok, cancel });
                f.AcceptButton = ok;
                f.CancelButton = cancel;
                DialogResult r = f.ShowDialog();
                if (r != DialogResult.OK) return r;
                chart.Titles.Clear();
                if (title.Text.Length > 0) chart.Titles.Add(new ChartTitle { Text = title.Text });
                chart.SeriesTemplate.LabelsVisibility = labels.Checked ? DefaultBoolean.True : DefaultBoolean.False;
                if ((diagram.SelectedIndex == 1) != (chart.Diagram is Diagram3D)) chart.Diagram = diagram.SelectedIndex == 1 ? (Diagram)new XYDiagram3D() : new XYDiagram();
                return r;
            }
        }
    }
}

namespace DevExpress.XtraCharts.Wizard
{
    using DevExpress.XtraCharts.Designer;

    public class ChartWizard
    {
        readonly ChartControl chart;
        public ChartWizard(ChartControl chart) { this.chart = chart; }
        /// <summary>
        /// The wizard opens the same small dialog as ChartDesigner in this stub, not a step-by-step
        /// DevExpress wizard.
        /// </summary>
        public DialogResult ShowDialog() { return new ChartDesigner(chart).ShowDialog(); }
    }
}
