/*
 * Handles the main window's ribbon and MDI events. It tracks which analysis child window is
 * active, copies that window's pivot grid and chart settings into the ribbon editors, and writes
 * editor changes back into them. It also exports the pivot, or the chart as an image, to a file,
 * and reads and writes values in the SQL Server database. CurrentForm resolves the active child,
 * preferring a floating tab over a docked MDI child. CurrentGridView, CurrentPivot and
 * CurrentChart pick a control from that form by its Rodzaj code, and most handlers return early
 * when these are null. Every activation event ends in tab_SelectionChanged, while closing
 * behaviour depends on _program and a confirmation dialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraTab;
using DevExpress.XtraTabbedMdi;
using System.Diagnostics;

namespace OlapBrowser_v2
{
    public partial class frmMain : RibbonForm
    {
        /// <summary>
        /// In the "Olap" navigation group, the caption of the last clicked link picks the analysis
        /// group, and a filter dialog for it is shown modally. UruchomMain runs only when that
        /// dialog closes with OK. Any other active group runs UruchomMain straight away. f is
        /// assigned only when the caption matches one of the six listed cases.
        /// </summary>
        private void bRun_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (navBarControl1.ActiveGroup.Name == "Olap")
            {
                AzFiltrForm f = null;
                // Captions are compared as exact, case-sensitive strings, so a link whose text
                // differs in any character matches none of the cases.
                switch (_lastLinkClick.Caption)
                {
                    case "Analiza sprzedaży":
                        f = new AzFiltrForm(AzEnum.GrupaAnaliz.AnalizaSprzedazy);
                        f.ShowDialog();
                        break;
                    case "Analiza obrotów magazynowych":
                        f = new AzFiltrForm(AzEnum.GrupaAnaliz.AnalizaObrotowMag);
                        f.ShowDialog();
                        break;
                    case "Analiza zamówień":
                        f = new AzFiltrForm(AzEnum.GrupaAnaliz.AnalizaZamowien);
                        f.ShowDialog();
                        break;
                    case "Analiza rozrachunków":
                        f = new AzFiltrForm(AzEnum.GrupaAnaliz.AnalizaRozrachunkow);
                        f.ShowDialog();
                        break;
                    case "Analiza zapisów na kontach":
                        f = new AzFiltrForm(AzEnum.GrupaAnaliz.AnalizaZapisowNaKontach);
                        f.ShowDialog();
                        break;
                    case "Analiza MPK":
                        f = new AzFiltrForm(AzEnum.GrupaAnaliz.AnalizaMPK);
                        f.ShowDialog();
                        break;
                }
                // ShowDialog has already returned at this point, so DialogResult holds the button
                // the user closed the filter dialog with.
                if (f.DialogResult == DialogResult.OK) UruchomMain();
            }
            else UruchomMain();

        }

        #region MDI activation events

        private void xtraTabbedMdiManager1_FloatMDIChildActivated(object sender, EventArgs e)
        {
            ChangeActiveForm();
        }

        /// <summary>
        /// BeginInvoke queues ChangeActiveForm on the message loop instead of calling it inside the
        /// deactivation event. It then reads the active form as it stands once deactivation has
        /// finished.
        /// </summary>
        private void xtraTabbedMdiManager1_FloatMDIChildDeactivated(object sender, EventArgs e)
        {
            BeginInvoke(new MethodInvoker(ChangeActiveForm));
        }

        private void frmMain_MdiChildActivate(object sender, System.EventArgs e)
        {
            ChangeActiveForm();
        }

        /// <summary>
        /// All three activation events end here. The sender passed is the current form, but
        /// tab_SelectionChanged ignores it and reads CurrentForm again.
        /// </summary>
        private void ChangeActiveForm()
        {
            tab_SelectionChanged(CurrentForm, EventArgs.Empty);
        }

        #endregion

        #region Grids

        /// <summary>
        /// Returns null whenever there is no active MDI child, even if a floating form exists. The
        /// `as` casts give null for any child that is not an AzForm.
        /// </summary>
        private AzForm CurrentForm
        {
            get
            {
                // check whether there are any documents at all
                if (this.ActiveMdiChild == null) return null;

                if (xtraTabbedMdiManager1.ActiveFloatForm != null) return xtraTabbedMdiManager1.ActiveFloatForm as AzForm;
                return this.ActiveMdiChild as AzForm;
            }
        }
        /// <summary>
        /// Only forms with Rodzaj 1 expose a grid view here; every other code, or no form at all,
        /// yields null.
        /// </summary>
        public GridView CurrentGridView
        {
            get
            {
                if (CurrentForm == null) return null;
                switch (CurrentForm.Rodzaj)
                {
                    case 1:
                        return CurrentForm.GridView;
                }
                return null;
            }
        }
        /// <summary>
        /// The pivot is taken only from forms with Rodzaj 4. CurrentChart uses the same test, so
        /// pivot-dependent and chart-dependent handlers act on the same form.
        /// </summary>
        public PivotGridControl CurrentPivot
        {
            get
            {
                if (CurrentForm == null) return null;
                switch (CurrentForm.Rodzaj)
                {
                    case 4:
                        return CurrentForm.Pivot;
                }
                return null;
            }
        }

        public DevExpress.XtraCharts.ChartControl CurrentChart
        {
            get
            {
                if (CurrentForm == null) return null;
                switch (CurrentForm.Rodzaj)
                {
                    case 4:
                        return CurrentForm.Chart;
                }
                return null;
            }
        }

        /// <summary>
        /// Syncs the ribbon with the newly active form. It selects a ribbon page, sets the
        /// navigation pane state, and loads the form's pivot and chart settings into the ribbon
        /// editors. CurrentForm is re-evaluated on each access rather than cached.
        /// </summary>
        private void tab_SelectionChanged(object sender, EventArgs e)
        {
            if (CurrentForm == null) return;
            // For any form that is not Rodzaj 1, every item on the configuration and window pages
            // is re-enabled. Disabling them for Rodzaj 1 forms is done in ToggleRibbonPageGroup.
            if (CurrentForm.Rodzaj != 1)
            {
                foreach (RibbonPageGroup grp in ribbonPageConf.Groups)
                {
                    ToggleRibbonPageGroupItems(grp, true);
                }
                foreach (RibbonPageGroup grp in ribbonPageOkno.Groups)
                {
                    ToggleRibbonPageGroupItems(grp, true);
                }
            }
            // Grid forms show the run page with the navigation pane expanded. Dock forms show the
            // configuration page with the pane collapsed. Any other kind shows the run page with
            // the pane collapsed.
            switch ((RodzajForm)CurrentForm.Rodzaj)
            {
                case RodzajForm.grid:
                    ribbonControl1.SelectedPage = ribbonPageUruchom;
                    navBarControl1.OptionsNavPane.NavPaneState = NavPaneState.Expanded;
                    break;
                case RodzajForm.dock:
                    ribbonControl1.SelectedPage = ribbonPageConf;
                    navBarControl1.OptionsNavPane.NavPaneState = NavPaneState.Collapsed;
                    break;
                default:
                    ribbonControl1.SelectedPage = ribbonPageUruchom;
                    navBarControl1.OptionsNavPane.NavPaneState = NavPaneState.Collapsed;
                    break;
            }
            // These lines only read from the pivot. Each ribbon editor is set to mirror the
            // pivot's current row-total layout and chart data-source options.
            if (CurrentPivot != null)
            {
                if (CurrentPivot.OptionsView.RowTotalsLocation == PivotRowTotalsLocation.Tree)
                    barEditItem4.EditValue = true;
                else barEditItem4.EditValue = false;

                ceSelectionOnly.Checked = CurrentPivot.OptionsChartDataSource.SelectionOnly;
                ceShowRowGrandTotals.Checked = CurrentPivot.OptionsChartDataSource.ProvideRowGrandTotals;
                ceShowColumnGrandTotals.Checked = CurrentPivot.OptionsChartDataSource.ProvideColumnGrandTotals;
                ceShowColumnTotals.Checked = CurrentPivot.OptionsChartDataSource.ProvideColumnTotals;
                ceShowRowTotals.Checked = CurrentPivot.OptionsChartDataSource.ProvideRowTotals;
                ceChartDataVertical.Checked = CurrentPivot.OptionsChartDataSource.ProvideDataByColumns;
                // UpdateDelay is in milliseconds and the editor shows seconds. Casting to decimal
                // before dividing keeps the fraction, so 500 becomes 0.5 rather than 0.
                seUpdateDelay.EditValue = (decimal)CurrentPivot.OptionsChartDataSource.UpdateDelay / 1000;
            }
            if (CurrentChart != null)
            {
                // Only the first chart title is shown. With no titles, the box is cleared.
                if (CurrentChart.Titles.Count > 0) TxtChartTitle.EditValue = CurrentChart.Titles[0].Text;
                else TxtChartTitle.EditValue = "";
                checkShowPointLabels.Checked = CurrentChart.SeriesTemplate.Label.Visible;
            }
        }

        #endregion

        #region Export

        /// <summary>
        /// The export target is always the current pivot. For a grid form this is null, and
        /// ExportTo then does nothing.
        /// </summary>
        private void RefreshExport()
        {
            exportGrid = CurrentPivot;
        }

        /// <summary>
        /// Body of the worker thread started by ExportTo. It first sleeps 400 ms, and if stop is
        /// already set by then it ends without looping. Otherwise it calls DoEvents every 100 ms
        /// until EndExport sets stop. Any exception inside the loop is swallowed and ends the
        /// thread.
        /// </summary>
        private void StartExport()
        {
            Thread.Sleep(400);
            if (stop)
                return;
            try
            {
                while (!stop)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// stop must be set before Join, or Join would wait forever on the loop. After the flag is
        /// set, Join waits at most for the remaining sleep, up to 400 ms.
        /// </summary>
        private void EndExport()
        {
            stop = true;
            thread.Join();
        }
        /// <summary>
        /// Export flow: resolve the pivot, ask for a file name, start the worker thread, and show
        /// the wait cursor. It then writes the file in the chosen format, stops the worker, and
        /// finally offers to open the file. exportFormat must be one of the case keys; an unknown
        /// key writes nothing but still offers to open the file.
        /// </summary>
        private void ExportTo(string title, string filter, string exportFormat)
        {
            RefreshExport();
            if (exportGrid == null) return;
            string fileName = funkcje.ShowSaveFileDialog(title, filter);
            // If the save dialog returns an empty name, no thread is started and nothing is
            // written.
            if (fileName != "")
            {
                stop = false;
                thread = new Thread(StartExport);
                thread.Start();
                // The previous cursor is saved so the finally block can restore it whether or not
                // the export throws.
                Cursor cr = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                switch (exportFormat)
                {
                    case "HTML":
                        exportGrid.ExportToHtml(fileName);
                        break;
                    case "MHT":
                        exportGrid.ExportToMht(fileName);
                        break;
                    case "PDF":
                        exportGrid.ExportToPdf(fileName);
                        break;
                    case "XLS":
                        DevExpress.XtraPrinting.XlsExportOptions xlsOptions = new DevExpress.XtraPrinting.XlsExportOptions();
                        xlsOptions.ShowGridLines = true;
                        xlsOptions.ExportMode = DevExpress.XtraPrinting.XlsExportMode.SingleFile;
                        // For Excel output, every field whose data type is not Double has
                        // UseNativeFormat turned off, so it is written as its displayed text
                        // rather than as a native cell value. Double fields keep their own
                        // setting. These changes stay on the pivot's fields after the export.
                        for (int i = 0; i < exportGrid.Fields.Count; i++)
                        {
                            // The type is matched by its full name as a string, so only
                            // System.Double counts; other numeric types such as Decimal or Int32
                            // are switched off too.
                            if (exportGrid.Fields[i].DataType.ToString() != "System.Double")
                                exportGrid.Fields[i].UseNativeFormat = DevExpress.Utils.DefaultBoolean.False;
                        }
                        exportGrid.ExportToXls(fileName, xlsOptions);
                        break;
                    case "XLSX":
                        DevExpress.XtraPrinting.XlsxExportOptions xlsxOptions = new DevExpress.XtraPrinting.XlsxExportOptions();
                        xlsxOptions.ShowGridLines = true;
                        for (int i = 0; i < exportGrid.Fields.Count; i++)
                        {
                            if (exportGrid.Fields[i].DataType.ToString() != "System.Double")
                                exportGrid.Fields[i].UseNativeFormat = DevExpress.Utils.DefaultBoolean.False;
                        }
                        exportGrid.ExportToXlsx(fileName, xlsxOptions);
                        break;
                    case "RTF":
                        exportGrid.ExportToRtf(fileName);
                        break;
                    case "TXT":
                        exportGrid.ExportToText(fileName);
                        break;
                    // Builds a print document from the current chart, not the pivot. The chart's
                    // printable link is added to a composite link in landscape with smart vertical
                    // splitting. The result is written as one image at 300 dpi using the PNG
                    // encoder.
                    case "JPG":
                        DevExpress.XtraPrinting.PrintingSystem ps = new DevExpress.XtraPrinting.PrintingSystem();
                        DevExpress.XtraPrintingLinks.CompositeLink compositeLink = new DevExpress.XtraPrintingLinks.CompositeLink(ps);
                        // The component link gets its own printing system. The document that is
                        // exported is the one built by compositeLink, which uses ps.
                        DevExpress.XtraPrinting.PrintableComponentLink pcLink = new DevExpress.XtraPrinting.PrintableComponentLink(new DevExpress.XtraPrinting.PrintingSystem());
                        pcLink.Component = CurrentChart;

                        pcLink.VerticalContentSplitting = DevExpress.XtraPrinting.VerticalContentSplitting.Smart;
                        pcLink.Landscape = true;
                        compositeLink.Links.Add(pcLink);
                        compositeLink.CreateDocument();
                        DevExpress.XtraPrinting.ImageExportOptions options = new DevExpress.XtraPrinting.ImageExportOptions();
                        options.Resolution = 300;
                        options.Format = System.Drawing.Imaging.ImageFormat.Png;
                        options.ExportMode = DevExpress.XtraPrinting.ImageExportMode.SingleFile;
                        compositeLink.ExportToImage(fileName, options);
                        break;
                }
                }
                finally
                {
                    // Running this in finally stops and joins the worker thread even when an
                    // export call throws, so the loop never keeps running after ExportTo returns.
                    EndExport();
                    Cursor.Current = cr;
                }
                try
                {
                    // Process.Start with a file path opens it in the application associated with
                    // its extension. A Win32Exception, for example when no association exists, is
                    // shown to the user instead of propagating.
                    if (MSG.Pytanie("Czy chcesz otworzyć plik ?") == DialogResult.Yes)
                        System.Diagnostics.Process.Start(fileName);
                }
                catch (System.ComponentModel.Win32Exception e)
                {
                    MSG.Blad(e.Message);
                }
            }
        }

        #endregion

        /// <summary>
        /// Closing handler for child forms. Under the Mag program every child close is cancelled.
        /// Otherwise only forms with Rodzaj 1 are kept open, and all other children may close.
        /// </summary>
        private void f_FormClosing(object sender, CancelEventArgs e)
        {
            switch (_program)
            {
                case AzEnum.PrgKod.Mag:
                    e.Cancel = true;
                    return;
            }
            AzForm closingForm = sender as AzForm;
            if (closingForm != null && closingForm.Rodzaj == 1) e.Cancel = true;

        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// base.OnFormClosing runs first so that FormClosing subscribers see the event. The code
        /// below then has the final say on e.Cancel.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // Windows shutdown and MDI-parent closing pass straight through, without the
            // confirmation dialog.
            if (e.CloseReason == CloseReason.WindowsShutDown) return;

            if (e.CloseReason == CloseReason.MdiFormClosing) return;
            // Under Mag the window closes without asking. Any other program shows the Koniec
            // dialog: OK closes and Cancel keeps the window open. Any other dialog result leaves
            // e.Cancel as the base call left it.
            Koniec k;
            switch (_program)
            {
                case AzEnum.PrgKod.Mag:
                    e.Cancel = false;
                    return;
                default:
                    k = new Koniec();
                    switch (k.ShowDialog())
                    {
                        case DialogResult.OK:
                            e.Cancel = false;
                            break;
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            break;
                    }
                    break;
            }
        }
        #region Chart Settings

        /// <summary>
        /// Casts the editor value directly, so a null or non-bool EditValue throws here.
        /// </summary>
        protected bool OneOrMany
        {
            get
            {
                return (bool)barEditItem3.EditValue;
            }
        }
        #endregion

        /// <summary>
        /// The guard checks the pivot, but the title is written to the chart; both come from Rodzaj
        /// 4 forms. All existing titles are replaced by a single one with the new text.
        /// </summary>
        private void TxtChartTitle_EditValueChanged(object sender, EventArgs e)
        {
            if (CurrentPivot == null) return;
            DevExpress.XtraCharts.ChartTitle titlePie = new DevExpress.XtraCharts.ChartTitle();
            titlePie.Text = (string)TxtChartTitle.EditValue;
            CurrentChart.Titles.Clear();
            CurrentChart.Titles.Add(titlePie);
        }

        /// <summary>
        /// Going through object unboxes EditValue to bool; it throws if the value is null or not a
        /// boolean.
        /// </summary>
        protected bool IsCompactLayout
        {
            get { return (bool)(object)barEditItem4.EditValue; }
        }
        /// <summary>
        /// Compact layout puts row totals in the tree and scrolls only the cells area horizontally.
        /// Otherwise totals go to the far side and the whole control scrolls.
        /// </summary>
        private void barEditItem4_EditValueChanged(object sender, EventArgs e)
        {
            if (CurrentPivot == null) return;
            if (IsCompactLayout)
            {
                CurrentPivot.OptionsView.RowTotalsLocation = PivotRowTotalsLocation.Tree;
                CurrentPivot.OptionsBehavior.HorizontalScrolling = PivotGridScrolling.CellsArea;
            }
            else
            {
                CurrentPivot.OptionsView.RowTotalsLocation = PivotRowTotalsLocation.Far;
                CurrentPivot.OptionsBehavior.HorizontalScrolling = PivotGridScrolling.Control;
            }
        }

        /// <summary>
        /// PostEditor commits the radio group's value to its bar item at once, without waiting for
        /// the editor to lose focus, so the item's own change handler runs straight away.
        /// </summary>
        private void repositoryItemRadioGroup2_EditValueChanged(object sender, EventArgs e)
        {
            ribbonControl1.Manager.ActiveEditItemLink.PostEditor();
        }

        /// <summary>
        /// This and the other check-item handlers below each copy one checkbox into the matching
        /// chart data-source option of the current pivot. They are the write side of the values
        /// loaded in tab_SelectionChanged.
        /// </summary>
        private void ceSelectionOnly_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (CurrentPivot == null) return;
            CurrentPivot.OptionsChartDataSource.SelectionOnly =
                ceSelectionOnly.Checked;
        }

        /// <summary>
        /// This writes LabelsVisibility, while tab_SelectionChanged loads the checkbox from
        /// Label.Visible, so the checkbox reflects the latter when a form is activated.
        /// </summary>
        private void checkShowPointLabels_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (CurrentChart == null) return;
            CurrentChart.SeriesTemplate.LabelsVisibility =
                checkShowPointLabels.Checked ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
        }

        private void ceShowRowGrandTotals_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (CurrentPivot == null) return;
            CurrentPivot.OptionsChartDataSource.ProvideRowGrandTotals =
                ceShowRowGrandTotals.Checked;
        }

        private void ceShowColumnGrandTotals_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (CurrentPivot == null) return;
            CurrentPivot.OptionsChartDataSource.ProvideColumnGrandTotals =
                ceShowColumnGrandTotals.Checked;
        }

        private void ceShowColumnTotals_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (CurrentPivot == null) return;
            CurrentPivot.OptionsChartDataSource.ProvideColumnTotals =
                ceShowColumnTotals.Checked;
        }

        private void ceShowRowTotals_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (CurrentPivot == null) return;
            CurrentPivot.OptionsChartDataSource.ProvideRowTotals =
                ceShowRowTotals.Checked;
        }

        private void ceChartDataVertical_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (CurrentPivot == null) return;
            CurrentPivot.OptionsChartDataSource.ProvideDataByColumns =
                ceChartDataVertical.Checked;
        }

        /// <summary>
        /// Maps the combo's display text to a point view. Text matching none of the four cases
        /// leaves the setting unchanged, and a null EditValue throws on ToString.
        /// </summary>
        private void comboPointViewType_EditValueChanged(object sender, EventArgs e)
        {
            if (CurrentChart == null) return;

            switch (comboPointViewType.EditValue.ToString())
            {

                case "Argument":
                    CurrentChart.SeriesTemplate.PointOptions.PointView = PointView.Argument;
                    break;
                case "Wartość":
                    CurrentChart.SeriesTemplate.PointOptions.PointView = PointView.Values;
                    break;
                case "Argument i wartość":
                    CurrentChart.SeriesTemplate.PointOptions.PointView = PointView.ArgumentAndValues;
                    break;
                case "Nazwa serii":
                    CurrentChart.SeriesTemplate.PointOptions.PointView = PointView.SeriesName;
                    break;
            }
        }

        /// <summary>
        /// EditValue must hold a ViewType, or the cast throws. After the view changes, any 3D
        /// diagram gets mouse rotation, zoom and scrolling, and XY 3D diagrams also tilt their
        /// X-axis labels by -30 degrees with antialiasing.
        /// </summary>
        private void comboChartType_EditValueChanged(object sender, EventArgs e)
        {
            if (CurrentChart == null) return;
            CurrentChart.SeriesTemplate.ChangeView((ViewType)comboChartType.EditValue);

            if (CurrentChart.Diagram is Diagram3D)
            {
                Diagram3D diagram3d = (Diagram3D)CurrentChart.Diagram;
                diagram3d.RuntimeRotation = true;
                diagram3d.RuntimeZooming = true;
                diagram3d.RuntimeScrolling = true;
                if (diagram3d is XYDiagram3D)
                {
                    XYDiagram3D xyDiagram3d = (XYDiagram3D)diagram3d;
                    xyDiagram3d.AxisX.Label.Angle = -30;
                    xyDiagram3d.AxisX.Label.Antialiasing = true;

                }
            }
        }

        /// <summary>
        /// Enables or disables ribbon groups for the selected page and the current form. When the
        /// run page is selected, the first Rodzaj 1 child is focused and the method returns at
        /// once. The first branch sets the configuration and window pages, and the second sets the
        /// configuration and export pages, so the configuration page ends with the second branch's
        /// state. Example: a Rodzaj 1 form on the configuration page disables all three pages; a
        /// Rodzaj 4 form on any page enables them all.
        /// </summary>
        private void ToggleRibbonPageGroup()
        {
            AzForm frm;
            RibbonPageGroup grp;
            if (ribbonControl1.SelectedPage == ribbonPageUruchom)
            {
                foreach (Form f in this.MdiChildren)
                {
                    // The cast is direct, so any MDI child that is not an AzForm throws here.
                    frm = (AzForm) f;
                    if (frm.Rodzaj == 1)
                    {
                        frm.Focus();
                        return;
                    }
                }
            }

            if ((CurrentForm != null) && (CurrentForm.Rodzaj == 1) &&
                ((ribbonControl1.SelectedPage == ribbonPageConf) || (ribbonControl1.SelectedPage == ribbonPageOkno)))
            {
                foreach (RibbonPageGroup grp1 in ribbonPageConf.Groups)
                {
                    grp = grp1;
                    ToggleRibbonPageGroupItems(grp, false);
                }
                foreach (RibbonPageGroup grp1 in ribbonPageOkno.Groups)
                {
                    grp = grp1;
                    ToggleRibbonPageGroupItems(grp, false);
                }
            }
            else
            {
                foreach (RibbonPageGroup grp1 in ribbonPageConf.Groups)
                {
                    grp = grp1;
                    ToggleRibbonPageGroupItems(grp, true);
                }
                foreach (RibbonPageGroup grp1 in ribbonPageOkno.Groups)
                {
                    grp = grp1;
                    ToggleRibbonPageGroupItems(grp, true);
                }
            }
            // If the run page is still selected at this point, no Rodzaj 1 child was found above,
            // and this else branch enables the configuration and export groups.
            if ((CurrentForm != null) && (CurrentForm.Rodzaj == 1) && (ribbonControl1.SelectedPage != ribbonPageUruchom))
            {
                foreach (RibbonPageGroup grp1 in ribbonPageConf.Groups)
                {
                    grp = grp1;
                    ToggleRibbonPageGroupItems(grp, false);
                }

                foreach (RibbonPageGroup grp1 in ribbonPageEksportWydruk.Groups)
                {
                    grp = grp1;
                    ToggleRibbonPageGroupItems(grp, false);
                }
            }
            else
            {
                foreach (RibbonPageGroup grp1 in ribbonPageConf.Groups)
                {
                    grp = grp1;
                    ToggleRibbonPageGroupItems(grp, true);
                }
                foreach (RibbonPageGroup grp1 in ribbonPageEksportWydruk.Groups)
                {
                    grp = grp1;
                    ToggleRibbonPageGroupItems(grp, true);
                }
            }
        }

        /// <summary>
        /// Under the Mag program the ribbon groups are never toggled on a page change.
        /// </summary>
        private void ribbonControl1_SelectedPageChanged(object sender, EventArgs e)
        {
            switch (_program)
            {
                case AzEnum.PrgKod.Mag:
                    return;
            }
            ToggleRibbonPageGroup();

        }

        /// <summary>
        /// Sets Enabled on every item in the group. For button groups it goes one level deeper into
        /// their items, because the group's own Enabled does not reach them here.
        /// </summary>
        public static void ToggleRibbonPageGroupItems(RibbonPageGroup pageGroup, bool enableButtons)
        {
            foreach (BarItemLink itemLink in pageGroup.ItemLinks)
            {
                itemLink.Item.Enabled = enableButtons;

                BarButtonGroup buttonGroup = itemLink.Item as BarButtonGroup;
                if (buttonGroup != null)
                    ToggleRibbonButtonGroupItems(buttonGroup, enableButtons);
            }
        }

        private static void ToggleRibbonButtonGroupItems(BarButtonGroup buttonGroup, bool enableButtons)
        {
            foreach (BarItemLink buttonItemLink in buttonGroup.ItemLinks)
                buttonItemLink.Item.Enabled = enableButtons;
        }

        private void navBarControl1_NavPaneStateChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The users form opens modally, owned by the main window, and does not get its own taskbar
        /// button.
        /// </summary>
        private void barButtonUzytkownicy_ItemClick(object sender, ItemClickEventArgs e)
        {
            AZUserForm u = new AZUserForm();
            u.ShowInTaskbar = false;
            u.ShowDialog(this);
        }

        /// <summary>
        /// When called from a non-UI thread, Invoke re-runs this method on the UI thread and blocks
        /// the caller until it finishes.
        /// </summary>
        private void InitAktualnyZakresDat()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(InitAktualnyZakresDat));
            }
            else
            {
                try
                {
                    System.Data.SqlClient.SqlConnection c = new System.Data.SqlClient.SqlConnection(
                        DbConnectionString.RetDbConnectionString);
                    // Style 120 formats dates as yyyy-mm-dd hh:mi:ss, and the first 10 characters
                    // keep the date part. Rows whose PK_ClarionDate is 0 or 99999 are left out of
                    // the range.
                    string sel1 = "select substring(convert(varchar(10),min(PK_Date),120),1,10)," +
                                  "substring(convert(varchar(10),MAX(PK_Date),120),1,10) " +
                                  "from ANAL_WYMIAR_CZASU where PK_ClarionDate not in (0,99999)";
                    string date1 = "";
                    string date2 = "";
                    System.Data.SqlClient.SqlCommand cmd1 = new System.Data.SqlClient.SqlCommand(sel1, c);
                    c.Open();
                    using (System.Data.SqlClient.SqlDataReader rdr1 = cmd1.ExecuteReader())
                    {
                        // The aggregate query returns a single row. If the table has no matching
                        // rows, MIN and MAX are NULL, DBNull.ToString gives an empty string, and
                        // the caption reads "od  do " with no dates.
                        while (rdr1.Read())
                        {
                            date1 = rdr1[0].ToString();
                            date2 = rdr1[1].ToString();
                        }
                    }

                    c.Close();
                    barStaticItem1.Caption = "Aktualny zakres dat: od " + date1 + " do " + date2;
                }
                catch
                {
                    MSG.Blad("Wystąpił problem podczas pobierania aktualnego zakresu dat");
                }
            }
        }
        /// <summary>
        /// Loads the analysis-validity value from configuration row ID_KONF 1 into barEditItem7,
        /// using the same UI-thread marshalling as InitAktualnyZakresDat. A NULL value makes
        /// Convert.ToInt32 throw, which shows the error message.
        /// </summary>
        private void InitWaznoscAnalizy()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(InitWaznoscAnalizy));
            }
            else
            {
                try
                {
                    System.Data.SqlClient.SqlConnection c = new System.Data.SqlClient.SqlConnection(
                        DbConnectionString.RetDbConnectionString);
                    string sel1 = "select WARTOSC from dbo.ANAL_INI_KONFIGURACJA where ID_KONF = 1";
                    int waznosc = 0;
                    System.Data.SqlClient.SqlCommand cmd1 = new System.Data.SqlClient.SqlCommand(sel1, c);
                    c.Open();
                    using (System.Data.SqlClient.SqlDataReader rdr1 = cmd1.ExecuteReader())
                    {
                        // If the query returns no row, waznosc stays 0 and the editor is set to 0.
                        while (rdr1.Read())
                        {
                            waznosc = Convert.ToInt32(rdr1[0]);
                        }
                    }
                    c.Close();
                    barEditItem7.EditValue = waznosc;
                }
                catch
                {
                    MSG.Blad("Wystąpił problem podczas pobierania parametru 'ważności analizy'");
                }
            }
        }
        private void barEditItem7_EditValueChanged(object sender, EventArgs e)
        {
            UpdateWaznoscAnalizy();
        }
        /// <summary>
        /// Writes the editor's value as an int to configuration row ID_KONF 1. It runs on every
        /// edit of barEditItem7. A conversion or database failure is reported to the user, and the
        /// stored value is left unchanged.
        /// </summary>
        private void UpdateWaznoscAnalizy()
        {
            try
            {
                System.Data.SqlClient.SqlConnection c = new System.Data.SqlClient.SqlConnection(
                          DbConnectionString.RetDbConnectionString);
                string upd = @"update dbo.ANAL_INI_KONFIGURACJA set wartosc = @waznosc
                              where ID_KONF = 1";
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(upd, c);
                cmd.Parameters.Add("waznosc", System.Data.SqlDbType.Int);
                cmd.Parameters["waznosc"].Value = Convert.ToInt32(barEditItem7.EditValue);
                c.Open();
                cmd.ExecuteNonQuery();
                c.Close();
            }
            catch
            {
                MSG.Blad("Wystąpił problem podczas aktualizacji ważności analizy");
            }
        }

        /// <summary>
        /// Opens the chart wizard modally on the current chart. Since the wizard can switch the
        /// view type, the diagram is checked afterwards and 3D diagrams get the same runtime
        /// options as in comboChartType_EditValueChanged.
        /// </summary>
        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
        {
            DevExpress.XtraCharts.Wizard.ChartWizard c = new DevExpress.XtraCharts.Wizard.ChartWizard(CurrentChart);
            c.StartPosition = FormStartPosition.CenterParent;
            c.ShowDialog();

            if (CurrentChart.Diagram is Diagram3D)
            {
                Diagram3D diagram3d = (Diagram3D)CurrentChart.Diagram;
                diagram3d.RuntimeRotation = true;
                diagram3d.RuntimeZooming = true;
                diagram3d.RuntimeScrolling = true;
                if (diagram3d is XYDiagram3D)
                {
                    XYDiagram3D xyDiagram3d = (XYDiagram3D)diagram3d;
                    xyDiagram3d.AxisX.Label.Angle = -30;
                    xyDiagram3d.AxisX.Label.Antialiasing = true;

                }
            }
        }

        /// <summary>
        /// Each export button passes a dialog title, a save-dialog filter and a format key, and the
        /// key selects the branch in ExportTo.
        /// </summary>
        private void EksportPDF_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportTo("Dokument PDF", "Plik PDF|*.pdf", "PDF");
        }

        private void EksportXLS_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportTo("Dokument Microsoft Excel", "Microsoft Excel|*.xls", "XLS");
        }

        private void EksportXLSX_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportTo("Dokument Microsoft Excel 2007", "Microsoft Excel 2007|*.xlsx", "XLSX");
        }

        private void EksportHTML_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportTo("Dokument HTML", "Plik HTML|*.html", "HTML");
        }

        private void EksportRTF_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportTo("Dokument RTF", "Plik RTF|*.rtf", "RTF");
        }

        private void EksportTXT_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportTo("Dokument txt", "Plik txt|*.txt", "TXT");
        }

        /// <summary>
        /// This handler passes the "JPG" key, so it takes the chart-image branch of ExportTo.
        /// </summary>
        private void EksportMHT_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportTo("Dokument jpg", "Plik jpg|*.jpg", "JPG");
        }

    }
}
