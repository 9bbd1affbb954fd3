/*
 * A DevExpress user control that gathers a company/warehouse filter and a date filter for offers,
 * saves them for the current user and then sets its parent form's dialog result. Saving checks the
 * range first. It then deletes the user's earlier rows from ANAL_ZAZNACZONE and calls Zapisz on
 * the company/warehouse control. Last, it inserts one date row if a range kind and a date type are
 * both chosen. The date-type radio group enables or disables the range editor, both on load and on
 * each change.
 */
namespace PELSANIA.RALSAVEL.ANALIZY.Control.FiltrControl
{
    using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;
    using ApplicationLaunching = PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;

    public class OlapOferty : XtraUserControl
    {
        private IContainer components = null;
        private LayoutControl layoutControl;
        private RadioGroup radioGroupTypDaty;
        private ZakresCzasu zakresCzasu;
        private FirmaMagazyn firmaMagazyn;
        private LayoutControlGroup Root;
        private LayoutControlItem layoutControlItemFirmaMagazyn;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlGroup layoutControlGroupFirmaMagazyn;
        private LayoutControlGroup layoutControlGroupData;
        private LayoutControlGroup layoutControlGroupDaty;
        private EmptySpaceItem emptySpaceItem1;
        private SimpleButton simpleButtonZapisz;
        private SimpleButton simpleButtonAnuluj;
        private LayoutControlItem layoutControlItemButtonZapisz;
        private LayoutControlItem layoutControlItemButtonAnuluj;

        public OlapOferty()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// PerformClick sends F10 and Escape down the same handlers as the buttons, so the keyboard
        /// path gets the same validation.
        /// </summary>
        public void OlapOferty_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10)
            {
                this.simpleButtonZapisz.PerformClick();
            }

            if (e.KeyCode == Keys.Escape)
            {
                this.simpleButtonAnuluj.PerformClick();
            }
        }

        private void simpleButtonAnuluj_Click(object sender, EventArgs e)
        {
            // The result is set before Close so that the caller reads Cancel.
            this.ParentForm.DialogResult = DialogResult.Cancel;
            this.ParentForm.Close();
        }

        private void simpleButtonZapisz_Click(object sender, EventArgs e)
        {
            // A reversed range returns here, before any database write, so the user's existing
            // saved rows stay untouched.
            if (Convert.ToDateTime(zakresCzasu.RetDataOD) > Convert.ToDateTime(zakresCzasu.RetDataDO))
            {
                MSG.Informacja("Data od nie może być większa od daty do.\nProszę poprawić wybrany zakres czasu.");
                return;
            }

            // A SqlException in the deletion is only shown, so the save still goes on after a
            // failed delete.
            this.SkasujZaznaczoneUzytkownika();

            firmaMagazyn.Zapisz();

            // When RetRodzajZakresu is 0, no date row is inserted. Only the deletion and the
            // company/warehouse save take effect.
            if (zakresCzasu.RetRodzajZakresu != 0)
            {
                // "Pełny zakres" has a null value, and Convert.ToInt16(null) gives 0, which
                // matches no case, so nothing is inserted. 1 stores DataOferty and 2 stores
                // WaznoscOferty.
                switch (Convert.ToInt16(this.radioGroupTypDaty.EditValue))
                {
                    case 1:
                        this.ZapiszDoBazyDaty(Uzycie.DataOferty);
                        break;
                    case 2:
                        this.ZapiszDoBazyDaty(Uzycie.WaznoscOferty);
                        break;
                }
            }

            // For a modally shown form, setting DialogResult also closes it.
            this.ParentForm.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Inserts one row keyed by the user's ID, with the enum's numeric usage code, a fixed ID
        /// of 0 and the chosen range. SQL errors are not caught here and go up to the click
        /// handler.
        /// </summary>
        private void ZapiszDoBazyDaty(Uzycie data)
        {
            string skladnia = @"insert into ANAL_ZAZNACZONE(ID_SESJI,UZYCIE,ID,DATA_DO,DATA_OD)
                              values (@id_sesji, @uzycie, @id, @data_do, @data_od)";

            SqlConnection dataBaseConnection = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);

            SqlCommand updateQuery = new SqlCommand(skladnia, dataBaseConnection)
            {
                Parameters = { { "id_sesji", SqlDbType.Int } }
            };
            updateQuery.Parameters["id_sesji"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;

            updateQuery.Parameters.Add("uzycie", SqlDbType.Int);
            updateQuery.Parameters["uzycie"].Value = Convert.ToInt16(data);

            updateQuery.Parameters.Add("id", SqlDbType.Int);
            updateQuery.Parameters["id"].Value = 0;

            updateQuery.Parameters.Add("data_do", SqlDbType.DateTime);
            updateQuery.Parameters["data_do"].Value = zakresCzasu.RetDataDO;

            updateQuery.Parameters.Add("data_od", SqlDbType.DateTime);
            updateQuery.Parameters["data_od"].Value = zakresCzasu.RetDataOD;

            dataBaseConnection.Open();
            updateQuery.ExecuteNonQuery();
            dataBaseConnection.Close();
        }


        /// <summary>
        /// Removes every row for the user's ID whatever its UZYCIE, so selections of all usages are
        /// cleared before the new ones are written.
        /// </summary>
        private void SkasujZaznaczoneUzytkownika()
        {
            try
            {
                SqlConnection dataBaseConnection = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);

                SqlCommand deleteQuery = new SqlCommand(@"DELETE ANAL_ZAZNACZONE WHERE ID_SESJI = @id", dataBaseConnection)
                {
                    Parameters = { { "id", SqlDbType.Int } }
                };
                deleteQuery.Parameters["id"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;

                dataBaseConnection.Open();
                deleteQuery.ExecuteNonQuery();
                dataBaseConnection.Close();
            }
            catch (SqlException ex)
            {
                MSG.Informacja(ex.Message);
            }
        }

        private void radioGroupTypDaty_EditValueChanged(object sender, EventArgs e)
        {
            ZakresCzasuEnabled();
        }

        private void ZakresCzasuEnabled()
        {
            // A null EditValue from "Pełny zakres" converts to 0, which disables the range editor.
            if (Convert.ToInt16(this.radioGroupTypDaty.EditValue) == 0)
            {
                zakresCzasu.Enabled = false;
            }
            else
            {
                zakresCzasu.Enabled = true;
            }
        }

        /// <summary>
        /// The initial null value raises no EditValueChanged, so Load applies the starting enabled
        /// state here.
        /// </summary>
        private void OlapOferty_Load(object sender, EventArgs e)
        {
            this.ZakresCzasuEnabled();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the company/warehouse group on top and the time group below it, with the
        /// date-type radios beside the range editor. The save and cancel buttons sit at the bottom,
        /// captioned F10 and Esc.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl = new LayoutControl();
            this.radioGroupTypDaty = new RadioGroup();
            this.simpleButtonZapisz = new SimpleButton();
            this.simpleButtonAnuluj = new SimpleButton();
            this.Root = new LayoutControlGroup();
            this.layoutControlGroupFirmaMagazyn = new LayoutControlGroup();
            this.layoutControlGroupData = new LayoutControlGroup();
            this.layoutControlGroupDaty = new LayoutControlGroup();
            this.layoutControlItem3 = new LayoutControlItem();
            this.layoutControlItemButtonZapisz = new LayoutControlItem();
            this.layoutControlItemButtonAnuluj = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.zakresCzasu = new ZakresCzasu();
            this.firmaMagazyn = new FirmaMagazyn();
            this.layoutControlItemFirmaMagazyn = new LayoutControlItem();
            this.layoutControlItem2 = new LayoutControlItem();
            ((ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((ISupportInitialize)(this.radioGroupTypDaty.Properties)).BeginInit();
            ((ISupportInitialize)(this.Root)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroupFirmaMagazyn)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroupData)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroupDaty)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItemButtonZapisz)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItemButtonAnuluj)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItemFirmaMagazyn)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.radioGroupTypDaty);
            this.layoutControl.Controls.Add(this.zakresCzasu);
            this.layoutControl.Controls.Add(this.firmaMagazyn);
            this.layoutControl.Controls.Add(this.simpleButtonZapisz);
            this.layoutControl.Controls.Add(this.simpleButtonAnuluj);
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Location = new Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1084, 193, 812, 500);
            this.layoutControl.Root = this.Root;
            this.layoutControl.Size = new Size(750, 685);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // radioGroupTypDaty
            // 
            this.radioGroupTypDaty.Location = new Point(26, 497);
            this.radioGroupTypDaty.Name = "radioGroupTypDaty";
            this.radioGroupTypDaty.Properties.Items.AddRange(new RadioGroupItem[] {
            new RadioGroupItem(null, "Pełny zakres"),
            new RadioGroupItem((short)1, "Data oferty"),
            new RadioGroupItem((short)2, "Ważność oferty")});
            this.radioGroupTypDaty.Size = new Size(163, 112);
            this.radioGroupTypDaty.StyleController = this.layoutControl;
            this.radioGroupTypDaty.TabIndex = 6;
            this.radioGroupTypDaty.EditValueChanged += new EventHandler(this.radioGroupTypDaty_EditValueChanged);
            // 
            // simpleButtonZapisz
            // 
            this.simpleButtonZapisz.Location = new Point(614, 656);
            this.simpleButtonZapisz.Name = "simpleButtonZapisz";
            this.simpleButtonZapisz.Size = new Size(67, 27);
            this.simpleButtonZapisz.StyleController = this.layoutControl;
            this.simpleButtonZapisz.TabIndex = 7;
            this.simpleButtonZapisz.Text = "Zapisz";
            this.simpleButtonZapisz.Click += new EventHandler(this.simpleButtonZapisz_Click);
            // 
            // simpleButtonAnuluj
            // 
            this.simpleButtonAnuluj.Location = new Point(685, 656);
            this.simpleButtonAnuluj.Name = "simpleButtonAnuluj";
            this.simpleButtonAnuluj.Size = new Size(63, 27);
            this.simpleButtonAnuluj.StyleController = this.layoutControl;
            this.simpleButtonAnuluj.TabIndex = 8;
            this.simpleButtonAnuluj.Text = "Anuluj";
            this.simpleButtonAnuluj.Click += new EventHandler(this.simpleButtonAnuluj_Click);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlGroupFirmaMagazyn,
            this.layoutControlGroupData,
            this.layoutControlItemButtonZapisz,
            this.layoutControlItemButtonAnuluj,
            this.emptySpaceItem1});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new Size(750, 685);
            this.Root.TextVisible = false;
            // 
            // layoutControlGroupFirmaMagazyn
            // 
            this.layoutControlGroupFirmaMagazyn.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItemFirmaMagazyn});
            this.layoutControlGroupFirmaMagazyn.Location = new Point(0, 0);
            this.layoutControlGroupFirmaMagazyn.Name = "layoutControlGroupFirmaMagazyn";
            this.layoutControlGroupFirmaMagazyn.Size = new Size(750, 419);
            this.layoutControlGroupFirmaMagazyn.Text = "Filtr firmy / magazynu";
            // 
            // layoutControlGroupData
            // 
            this.layoutControlGroupData.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlGroupDaty});
            this.layoutControlGroupData.Location = new Point(0, 419);
            this.layoutControlGroupData.Name = "layoutControlGroupData";
            this.layoutControlGroupData.Size = new Size(750, 216);
            this.layoutControlGroupData.Text = "Filtr czasu";
            // 
            // layoutControlGroupDaty
            // 
            this.layoutControlGroupDaty.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem3});
            this.layoutControlGroupDaty.Location = new Point(0, 0);
            this.layoutControlGroupDaty.Name = "layoutControlGroupDaty";
            this.layoutControlGroupDaty.Size = new Size(191, 166);
            this.layoutControlGroupDaty.Text = "Rodzaj daty";
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.radioGroupTypDaty;
            this.layoutControlItem3.Location = new Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new Size(167, 116);
            this.layoutControlItem3.TextSize = new Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItemButtonZapisz
            // 
            this.layoutControlItemButtonZapisz.Control = this.simpleButtonZapisz;
            this.layoutControlItemButtonZapisz.Location = new Point(612, 635);
            this.layoutControlItemButtonZapisz.Name = "layoutControlItemButtonZapisz";
            this.layoutControlItemButtonZapisz.Size = new Size(71, 50);
            this.layoutControlItemButtonZapisz.Text = "F10";
            this.layoutControlItemButtonZapisz.TextLocation = Locations.Top;
            this.layoutControlItemButtonZapisz.TextSize = new Size(21, 16);
            // 
            // layoutControlItemButtonAnuluj
            // 
            this.layoutControlItemButtonAnuluj.Control = this.simpleButtonAnuluj;
            this.layoutControlItemButtonAnuluj.Location = new Point(683, 635);
            this.layoutControlItemButtonAnuluj.MaxSize = new Size(67, 50);
            this.layoutControlItemButtonAnuluj.MinSize = new Size(67, 50);
            this.layoutControlItemButtonAnuluj.Name = "layoutControlItemButtonAnuluj";
            this.layoutControlItemButtonAnuluj.Size = new Size(67, 50);
            this.layoutControlItemButtonAnuluj.SizeConstraintsType = SizeConstraintsType.Custom;
            this.layoutControlItemButtonAnuluj.Text = "Esc";
            this.layoutControlItemButtonAnuluj.TextLocation = Locations.Top;
            this.layoutControlItemButtonAnuluj.TextSize = new Size(21, 16);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new Point(0, 635);
            this.emptySpaceItem1.MinSize = new Size(104, 24);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(612, 50);
            this.emptySpaceItem1.SizeConstraintsType = SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // zakresCzasu
            // 
            this.zakresCzasu.Location = new Point(205, 459);
            this.zakresCzasu.Margin = new System.Windows.Forms.Padding(4);
            this.zakresCzasu.Name = "zakresCzasu";
            this.zakresCzasu.Size = new Size(531, 162);
            this.zakresCzasu.TabIndex = 5;
            // 
            // firmaMagazyn
            // 
            this.firmaMagazyn.Location = new Point(14, 40);
            this.firmaMagazyn.Name = "firmaMagazyn";
            this.firmaMagazyn.Size = new Size(722, 365);
            this.firmaMagazyn.TabIndex = 4;
            // 
            // layoutControlItemFirmaMagazyn
            // 
            this.layoutControlItemFirmaMagazyn.Control = this.firmaMagazyn;
            this.layoutControlItemFirmaMagazyn.Location = new Point(0, 0);
            this.layoutControlItemFirmaMagazyn.Name = "layoutControlItemFirmaMagazyn";
            this.layoutControlItemFirmaMagazyn.Size = new Size(726, 369);
            this.layoutControlItemFirmaMagazyn.TextSize = new Size(0, 0);
            this.layoutControlItemFirmaMagazyn.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.zakresCzasu;
            this.layoutControlItem2.Location = new Point(191, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new Size(535, 166);
            this.layoutControlItem2.TextSize = new Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // OlapOferty
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "OlapOferty";
            this.Size = new Size(750, 685);
            this.Load += new EventHandler(this.OlapOferty_Load);
            this.KeyDown += new KeyEventHandler(this.OlapOferty_KeyDown);
            ((ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((ISupportInitialize)(this.radioGroupTypDaty.Properties)).EndInit();
            ((ISupportInitialize)(this.Root)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroupFirmaMagazyn)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroupData)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroupDaty)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((ISupportInitialize)(this.layoutControlItemButtonZapisz)).EndInit();
            ((ISupportInitialize)(this.layoutControlItemButtonAnuluj)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItemFirmaMagazyn)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
