// Stand-in for DevExpress XtraReports (XtraReport, bands, XRPivotGrid, ReportDesignTool): a report's bands and controls, shown in a plain designer dialog
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraReports.UserDesigner.Native;

namespace DevExpress.XtraReports.UI
{
    public class XRControl
    {
        public string Name { get; set; } = "";
    }

    public class XRPivotGrid : XRControl
    {
        public XRPivotGrid() { Name = "xrPivotGrid1"; }
    }

    public class XRControlCollection : CollectionBase
    {
        public XRControl this[int index] { get { return (XRControl)List[index]; } }
        public int Add(XRControl control) { return List.Add(control); }
    }

    public abstract class Band
    {
        public XRControlCollection Controls { get; } = new XRControlCollection();
    }

    public class PageHeaderBand : Band { }
    public class DetailBand : Band { }
    public class PageFooterBand : Band { }

    public class BandCollection : CollectionBase
    {
        public Band this[int index] { get { return (Band)List[index]; } }
        public int Add(Band band) { return List.Add(band); }
    }

    public class XtraReport : IDisposable
    {
        public BandCollection Bands { get; } = new BandCollection();
        /// <summary>
        /// Disposing does nothing in this stub, unlike DevExpress XtraReport, whose Dispose
        /// releases the report's components and resources.
        /// </summary>
        public void Dispose() { }
    }

    public class ReportDesignTool : IDisposable
    {
        public ReportDesignTool(XtraReport report) { Report = report; }
        public XtraReport Report { get; private set; }
        /// <summary>
        /// This stub shows only a read-only tree of band and control type names, unlike DevExpress,
        /// whose designer dialog lets the user edit the report layout.
        /// </summary>
        public void ShowDesignerDialog() { using (ReportDesignForm f = new ReportDesignForm(Report)) f.ShowDialog(); }
        public void Dispose() { }
    }
}

namespace DevExpress.XtraReports.UserDesigner.Native
{
    using DevExpress.XtraReports.UI;

    // The report's bands and their controls as a tree.
    public class ReportDesignForm : Form
    {
        public ReportDesignForm(XtraReport report)
        {
            Text = "Kreator wydruku";
            Width = 420;
            Height = 360;
            StartPosition = FormStartPosition.CenterParent;
            TreeView tree = new TreeView { Dock = DockStyle.Fill };
            foreach (Band b in report.Bands)
            {
                TreeNode n = tree.Nodes.Add(b.GetType().Name);
                foreach (XRControl c in b.Controls) n.Nodes.Add(c.GetType().Name + " " + c.Name);
            }
            tree.ExpandAll();
            Controls.Add(tree);
        }
    }
}

namespace DevExpress.XtraReports.UserDesigner.Native.Dragging
{
    // The kinds of item a report designer drags.
    public enum DragItemKind { Control, Band, Field }
}
