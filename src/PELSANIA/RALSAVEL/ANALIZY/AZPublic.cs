/*
 * A dialog for publishing one analysis to one of two program codes: code 3 (sales and warehouse)
 * or code 1 (finance and accounting). The constructor checks which codes exist in the database,
 * picks a default, and fills the firm list, the call-context lookup and the filter checkbox.
 * Whenever the radio group changes, the other controls are switched on or off and reloaded. Saving
 * passes the selected code, firm, context and filter flag to the stored procedure
 * pr_bi_udostepnij_raport and then closes the dialog. Every database call opens its own connection
 * from ApplicationLaunching.Data.MainDB.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using PELSANIA.RALSAVEL.ANALIZY.Common;
using ApplicationLaunching = PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;

namespace PELSANIA.RALSAVEL.ANALIZY
{
	/// <summary>
	/// Summary description for AZPublic.
	/// </summary>
	public class AZPublic : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// The analysis being published, kept for later handlers; its ID_UZYTK_ANALIZY goes to the
        /// database, NazwaAnalizy titles the group, and CzyWidok and CzyFiltr drive the filter
        /// checkbox.
        /// </summary>
        private BI_UZYTK_ANALIZA analiza;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.RadioGroup radioGroup;
		private DevExpress.XtraEditors.SimpleButton bZamknij;
		private DevExpress.XtraEditors.SimpleButton bZapisz;
		private DevExpress.XtraEditors.ListBoxControl listFirm;
		private DevExpress.XtraEditors.MemoEdit memoEdit;
        private DevExpress.XtraEditors.LookUpEdit lookUpKontekstWywolania;
		private DevExpress.XtraEditors.CheckEdit checkFiltrPrg;
		private DevExpress.XtraLayout.LayoutControl layoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlGroup groupControlitem;
		private DevExpress.XtraLayout.LayoutControlItem lookUpKontekstWywolaniaitem;
		private DevExpress.XtraLayout.LayoutControlItem memoEdititem;
		private DevExpress.XtraLayout.LayoutControlItem listFirmitem;
		private DevExpress.XtraLayout.LayoutControlItem radioGroupitem;
		private DevExpress.XtraLayout.LayoutControlGroup groupControl2item;
		private DevExpress.XtraLayout.LayoutControlItem bZamknijitem;
		private DevExpress.XtraLayout.LayoutControlItem bZapiszitem;
		private DevExpress.XtraLayout.LayoutControlItem checkEditItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;

		/// <summary>
		/// The setup order matters: the radio items are enabled before a default code is chosen,
		/// and the final explicit handler call applies that code's control states even if selecting
		/// it raised no event.
		/// </summary>
		public AZPublic(BI_UZYTK_ANALIZA _analiza)
		{
			InitializeComponent();
			
			//ikona u gory formy
			Icon = Properties.Resources.Al;
            
			//przekazane dane do obiektu aby mogly byc uzyte w innych metodach
			analiza = _analiza;

			//odczytanie nazwy
			groupControlitem.Text = analiza.NazwaAnalizy;

			//ustawienie formatki na srodku okna
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			// Item 0 carries value 3 and item 1 carries value 1, so each item is enabled only when
			// the state table has rows for that code.
			radioGroup.Properties.Items[0].Enabled = this.SprawdzCzyDostepny(3);
			radioGroup.Properties.Items[1].Enabled = this.SprawdzCzyDostepny(1);
			// If code 3 is missing, index 1 (code 1) is selected even when code 1 is also
			// unavailable.
			if (this.SprawdzCzyDostepny(3)) { radioGroup.SelectedIndex = 0; }
			else { radioGroup.SelectedIndex = 1; } 

			// EditValue is the short value of the selected item, for example 3 when index 0 is
			// selected.
			this.InitListFirm(Convert.ToInt16(radioGroup.EditValue));

            //zdefiniowanie zestawu kontekstow wywolania
            this.InitComboKontekstWywolania();

			//inicjalizacja checkboxa filtra
			if (_analiza.CzyWidok == 0)
			{
				// For an analysis that is not a view, the user may toggle the filter; for a view,
				// it is fixed to CzyFiltr, where 1 means checked.
				this.checkFiltrPrg.Enabled = true;
			}
			else
			{
				this.checkFiltrPrg.Enabled = false;
				if (_analiza.CzyFiltr == 1) { this.checkFiltrPrg.Checked = true; }
				else { this.checkFiltrPrg.Checked = false; }			
			}
			//wczytanie formatki z konkretnymi odwolaniami
			this.radioGroup_SelectedIndexChanged(null,null);
		}



		/// <summary>
		/// Rebinds the firm list to the firms flagged for the given code; firm ID 0 is excluded.
		/// Each row becomes a ListFirm shown by Nazwa and keyed by IdFirmy.
		/// </summary>
		private void InitListFirm(int PRGKod)
		{
			//polaczenie
            SqlConnection cn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);            
			string query = "";
			switch (PRGKod)
			{
				case 1: query = "SELECT ID_FIRMY,NAZWA FROM FIRMA WHERE FAKIR = 1 and ID_FIRMY <> 0"; break;
				case 3: query = "SELECT ID_FIRMY,NAZWA FROM FIRMA WHERE MAG = 1 and ID_FIRMY <> 0"; break;
			}
			SqlCommand cmd = new SqlCommand(query, cn);
			//zlapanie bledu w polaczeniu
			try
			{
				ArrayList arr = new ArrayList();
				cn.Open();
				//pobranie danych z tabeli FIRMA
				SqlDataReader reader = cmd.ExecuteReader();
				while(reader.Read())
				{
					arr.Add(new ListFirm(Convert.ToInt32(reader[0].ToString()),reader[1].ToString()));
				}
				cn.Close();
				//wypelnienie listy z wyborem firm danymi
				listFirm.DataSource = arr;
				listFirm.DisplayMember = "Nazwa";
				listFirm.ValueMember = "IdFirmy";
			}
			catch(SqlException ex)
			{
				// On a database error the message is shown and the list keeps whatever it was
				// bound to before.
				MSG.Blad(ex.Message);
				this.listFirm.Text = "<Wystąpił błąd>";
			}
		}		



		/// <summary>
		/// The save runs before the close, and the form closes even when the save reports an error,
		/// because both save paths only show the SQL message.
		/// </summary>
		private void bZapisz_Click(object sender, System.EventArgs e)
		{
			//metoda update na bazie
			int num = Convert.ToInt32(radioGroup.EditValue);
			switch(num)
			{
				case 1: this.UdostepnijAnalizeFakir(); break;  //finanse i ksiegowosc
				case 3: this.UdostepnijAnalizeMag(); break;    //magazyn
			}
			this.Close();
		}


		private void bZamknij_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


		/// <summary>
		/// Switches the dialog between the two codes. Code 1 needs a firm and no context; code 3
		/// needs a context and no firm. Each branch also replaces the help text.
		/// </summary>
		private void radioGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			short num = Convert.ToInt16(radioGroup.EditValue);
			switch(num)
			{
				case 1: 
					this.listFirm.Enabled = true;
					this.lookUpKontekstWywolania.Enabled = false;
                    // The context is cleared for code 1 because that save path always sends an
                    // empty context anyway.
                    this.lookUpKontekstWywolania.EditValue = "";
                    this.memoEdit.Text = "Proszę określić firmę, w której ma zostać " +
                                                                            "opublikowana analiza." +  Environment.NewLine +
                                                                            "Analiza będzie dostępna w menu DEFINICJE - RAPORTY - " +
                                                                            "RAPORT WAPRO Analizy.";
					break;
				case 3: 
					this.listFirm.Enabled = false;
					this.lookUpKontekstWywolania.Enabled = true;
                    // Switching to code 3 always resets the context to the first lookup entry,
                    // discarding any earlier choice.
                    this.lookUpKontekstWywolania.EditValue = "JL_ZEST_DH";
					this.memoEdit.Text = "Analiza będzie dostępna w menu RAPORTY - " +
                                                                            "ZESTAWIENIA." + Environment.NewLine +
                                                                            "Aby ją uruchomić należy skonfigurować uprawnienia w menu " + Environment.NewLine +
                                                                            "ADMINISTRATOR - DEFINICJE - RAPORTY - " +
                                                                            "(zakładka UPRAWNIENIA wybranej analizy)";
					// The filter state is reloaded only for code 3; under code 1 the checkbox
					// keeps its last value, which that save path ignores.
					this.InitCheckFiltr(3,analiza.ID_UZYTK_ANALIZY);
					break;
			}
			// The firm list is rebound on every switch, so a firm selection made under code 1 is
			// lost after switching away and back.
			this.InitListFirm(Convert.ToInt32(radioGroup.EditValue));
		}

		/// <summary>
		/// Sets the checkbox from the stored CZY_FILTR of this analysis and code. If no row exists,
		/// ExecuteScalar returns null, Convert.ToInt16 gives 0, and the box is unchecked.
		/// </summary>
		private void InitCheckFiltr(int prgKod, int idAnalizy)
		{
            SqlConnection cn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
			SqlCommand cmd = new SqlCommand("select isnull(CZY_FILTR,0) from BI_INTER_RAPORT where ID_UZYTK_ANALIZA = @idAnalizy and PRGKOD = @prgKod", cn);
			cmd.Parameters.Add("prgKod",SqlDbType.TinyInt);
			cmd.Parameters.Add("idAnalizy",SqlDbType.Int);
			cmd.Parameters["prgKod"].Value = prgKod;
			cmd.Parameters["idAnalizy"].Value = idAnalizy;
			try
			{
				cn.Open();
				if (Convert.ToInt16(cmd.ExecuteScalar())>0) { this.checkFiltrPrg.Checked = true; }
				else { this.checkFiltrPrg.Checked = false; }
				// For views the value from analiza.CzyFiltr is applied last, so it sets the final
				// state of the checkbox.
				if (analiza.CzyWidok != 0 && analiza.CzyFiltr==1) { this.checkFiltrPrg.Checked = true; }
				else if (analiza.CzyWidok != 0) { this.checkFiltrPrg.Checked = false; }
				cn.Close();
			}
			catch(System.Data.SqlClient.SqlException)
			{
				// On error only a generic notice is shown, and the checkbox keeps its previous
				// state.
				MSG.Informacja("Wystąpił problem podczas ładowania formatki.");
			}

		}

        /// <summary>
        /// Metoda określa możliwe parametry tabeli ze specjalnymi kontekstami wywołania.
        /// </summary>
        private void InitComboKontekstWywolania()
        {
            // The list built by InitComboSource becomes the lookup source: NAZWA is displayed and
            // KOD is stored in EditValue.
            this.lookUpKontekstWywolania.Properties.DataSource = this.InitComboSource();
            this.lookUpKontekstWywolania.Properties.PopulateColumns();
            this.lookUpKontekstWywolania.Properties.DisplayMember = "NAZWA";
            this.lookUpKontekstWywolania.Properties.ValueMember = "KOD";
            this.lookUpKontekstWywolania.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("KOD", 10, "KOD"));
            this.lookUpKontekstWywolania.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("NAZWA", 100, ""));
            // Hides the first column and the header, so the drop-down shows just the readable
            // path.
            this.lookUpKontekstWywolania.Properties.Columns[0].Visible = false;
            this.lookUpKontekstWywolania.Properties.ShowHeader = false;

            // The default matches the first list entry and the value set for code 3 in
            // radioGroup_SelectedIndexChanged.
            this.lookUpKontekstWywolania.EditValue = "JL_ZEST_DH";
        }

        /// <summary>
        /// Metoda określa źródło danych tabeli ze specjalnymi kontekstami wywołania.
        /// </summary>
        /// <returns></returns>
        private SortableBindingList<ListComboKontekstWywolania> InitComboSource()
        {
            // Builds nine fixed pairs of context code and menu path; the one variable is reused
            // for each new entry.
            SortableBindingList<ListComboKontekstWywolania> lista = new SortableBindingList<ListComboKontekstWywolania>();

            ListComboKontekstWywolania ListPUSTY = new ListComboKontekstWywolania("JL_ZEST_DH", "Operacje handlowe/Dokumenty handlowe");
            lista.Add(ListPUSTY);

            ListPUSTY = new ListComboKontekstWywolania("AP_ZEST_FIN", "Operacje handlowe/Dokumenty finansowe");
            lista.Add(ListPUSTY);

            ListPUSTY = new ListComboKontekstWywolania("AP_ZEST_ROZRACH", "Operacje handlowe/Rozrachunki");
            lista.Add(ListPUSTY);

            ListPUSTY = new ListComboKontekstWywolania("JL_ZEST_DM", "Magazyn/Dokumenty magazynowe");
            lista.Add(ListPUSTY);

            ListPUSTY = new ListComboKontekstWywolania("RM_ZEST_ZAM", "Magazyn/Zamówienia");
            lista.Add(ListPUSTY);

            ListPUSTY = new ListComboKontekstWywolania("JL_Produkcja", "Magazyn/Produkcja");
            lista.Add(ListPUSTY);

            ListPUSTY = new ListComboKontekstWywolania("JL_AnalArtykulu", "Raporty/Stany i obroty magazynowe");
            lista.Add(ListPUSTY);

            ListPUSTY = new ListComboKontekstWywolania("AP_SerwisZlecenie", "CrM/Zlecenia serwisowe");
            lista.Add(ListPUSTY);

            ListPUSTY = new ListComboKontekstWywolania("RM_Oferty1", "CrM/Oferty/Oferty sprzedaży");
            lista.Add(ListPUSTY);

            return lista;
        }


		/// <summary>
		/// Publishes for code 3 with firm ID 0, the selected context and the filter flag.
		/// Convert.ToInt16 of the checkbox's boolean EditValue sends 1 when checked and 0 when
		/// unchecked.
		/// </summary>
		private void UdostepnijAnalizeMag()
		{
            SqlConnection cn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
			SqlCommand cmd = new SqlCommand("pr_bi_udostepnij_raport", cn);
			cmd.CommandType = CommandType.StoredProcedure;
			//parametry zapytania
			cmd.Parameters.Add("idAnalizy", System.Data.SqlDbType.Int);
			cmd.Parameters.Add("idFirmy", System.Data.SqlDbType.Int);
			cmd.Parameters.Add("kontekst", System.Data.SqlDbType.VarChar);
			cmd.Parameters.Add("prgKod", System.Data.SqlDbType.TinyInt);
			cmd.Parameters.Add("czyFiltr", System.Data.SqlDbType.TinyInt);
			cmd.Parameters["idAnalizy"].Value = analiza.ID_UZYTK_ANALIZY;
			cmd.Parameters["idFirmy"].Value = 0;
            cmd.Parameters["kontekst"].Value = Convert.ToString(lookUpKontekstWywolania.EditValue);
			cmd.Parameters["prgKod"].Value = Convert.ToInt32(radioGroup.EditValue);
			cmd.Parameters["czyFiltr"].Value = Convert.ToInt16(checkFiltrPrg.EditValue);
			//zlapanie bledu w polaczeniu
			try
			{
				cn.Open();
				cmd.ExecuteNonQuery();
				cn.Close();
			}
			catch(SqlException ex)
			{
				MSG.Blad(ex.Message);
			}
		}


		/// <summary>
		/// Publishes for code 1 with the selected firm, an empty context and the filter flag forced
		/// to 0. If no firm is selected, SelectedValue is null and Convert.ToInt32 sends 0.
		/// </summary>
		private void UdostepnijAnalizeFakir()
		{
            SqlConnection cn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
			SqlCommand cmd = new SqlCommand("pr_bi_udostepnij_raport", cn);
			cmd.CommandType = CommandType.StoredProcedure;
			//parametry zapytania
			cmd.Parameters.Add("idAnalizy", System.Data.SqlDbType.Int);
			cmd.Parameters.Add("idFirmy", System.Data.SqlDbType.Int);
			cmd.Parameters.Add("kontekst", System.Data.SqlDbType.VarChar);
			cmd.Parameters.Add("prgKod", System.Data.SqlDbType.TinyInt);
			cmd.Parameters.Add("czyFiltr", System.Data.SqlDbType.TinyInt);
			cmd.Parameters["idAnalizy"].Value = analiza.ID_UZYTK_ANALIZY;
			cmd.Parameters["idFirmy"].Value = Convert.ToInt32(listFirm.SelectedValue);
			cmd.Parameters["kontekst"].Value = Convert.ToString("");
			cmd.Parameters["prgKod"].Value = Convert.ToInt32(radioGroup.EditValue);
			cmd.Parameters["czyFiltr"].Value = Convert.ToInt16(0);
			//zlapanie bledu w polaczeniu
			try
			{
				cn.Open();
				cmd.ExecuteNonQuery();
				cn.Close();
			}
			catch(SqlException ex)
			{
				MSG.Blad(ex.Message);
			}
		}


		#region OBSLUGA FORMULARZA


		/// <summary>
		/// Works because KeyPreview is set in InitializeComponent, so the form receives keys before
		/// the focused control. F10 and Esc route through the buttons, so the key path and the
		/// mouse path run the same handlers.
		/// </summary>
		private void AZPublic_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.F10) this.bZapisz.PerformClick();
			if (e.KeyCode == System.Windows.Forms.Keys.Escape) this.bZamknij.PerformClick();
		}

		#endregion


		/// <summary>
		/// Reports whether the state table has any row for the code. A count of 0, or a SQL error
		/// after its message is shown, gives false.
		/// </summary>
		private bool SprawdzCzyDostepny(int prgKod)
		{
			bool sprawdz = false;
            SqlConnection cn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
			SqlCommand cmd = new SqlCommand("select count(*) from waprodbstate where prgkod = @kod", cn);
			cmd.Parameters.Add("kod", SqlDbType.Int);
			cmd.Parameters["kod"].Value = prgKod;
			try
			{
				cn.Open();
				short i = Convert.ToInt16(cmd.ExecuteScalar());
				cn.Close();
				if (i>0) sprawdz = true;
				return sprawdz;
			}
			catch(SqlException ex)
			{
				MSG.Blad(ex.Message);
				return sprawdz;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the components container; base.Dispose always runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        
		#endregion


        /// <summary>
        /// Layout built in the designer: the radio group defaults to value 3, the minimum and
        /// maximum sizes are equal so the window cannot be resized, and the save, close,
        /// radio-change and key handlers are wired here.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AZPublic));
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.lookUpKontekstWywolania = new DevExpress.XtraEditors.LookUpEdit();
            this.memoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.listFirm = new DevExpress.XtraEditors.ListBoxControl();
            this.radioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.bZamknij = new DevExpress.XtraEditors.SimpleButton();
            this.bZapisz = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupControlitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lookUpKontekstWywolaniaitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.memoEdititem = new DevExpress.XtraLayout.LayoutControlItem();
            this.listFirmitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.radioGroupitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupControl2item = new DevExpress.XtraLayout.LayoutControlGroup();
            this.bZamknijitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.bZapiszitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.checkFiltrPrg = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpKontekstWywolania.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listFirm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpKontekstWywolaniaitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdititem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listFirmitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZamknijitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZapiszitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkFiltrPrg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.lookUpKontekstWywolania);
            this.layoutControl.Controls.Add(this.memoEdit);
            this.layoutControl.Controls.Add(this.listFirm);
            this.layoutControl.Controls.Add(this.radioGroup);
            this.layoutControl.Controls.Add(this.bZamknij);
            this.layoutControl.Controls.Add(this.bZapisz);
            this.layoutControl.Controls.Add(this.checkFiltrPrg);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(10, 10);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(758, 217, 844, 500);
            this.layoutControl.Root = this.layoutControlGroup1;
            this.layoutControl.Size = new System.Drawing.Size(671, 639);
            this.layoutControl.TabIndex = 2;
            // 
            // lookUpKontekstWywolania
            // 
            this.lookUpKontekstWywolania.Location = new System.Drawing.Point(203, 542);
            this.lookUpKontekstWywolania.Margin = new System.Windows.Forms.Padding(4);
            this.lookUpKontekstWywolania.Name = "lookUpKontekstWywolania";
            this.lookUpKontekstWywolania.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpKontekstWywolania.Size = new System.Drawing.Size(455, 26);
            this.lookUpKontekstWywolania.StyleController = this.layoutControl;
            this.lookUpKontekstWywolania.TabIndex = 4;
            // 
            // memoEdit
            // 
            this.memoEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.memoEdit.Location = new System.Drawing.Point(344, 39);
            this.memoEdit.Margin = new System.Windows.Forms.Padding(4);
            this.memoEdit.Name = "memoEdit";
            this.memoEdit.Properties.AllowFocused = false;
            this.memoEdit.Properties.ReadOnly = true;
            this.memoEdit.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit.Size = new System.Drawing.Size(314, 467);
            this.memoEdit.StyleController = this.layoutControl;
            this.memoEdit.TabIndex = 2;
            // 
            // listFirm
            // 
            this.listFirm.Location = new System.Drawing.Point(13, 148);
            this.listFirm.Margin = new System.Windows.Forms.Padding(4);
            this.listFirm.Name = "listFirm";
            this.listFirm.Size = new System.Drawing.Size(311, 358);
            this.listFirm.StyleController = this.layoutControl;
            this.listFirm.TabIndex = 1;
            // 
            // radioGroup
            // 
            this.radioGroup.EditValue = ((short)(3));
            this.radioGroup.Location = new System.Drawing.Point(13, 39);
            this.radioGroup.Margin = new System.Windows.Forms.Padding(4);
            this.radioGroup.Name = "radioGroup";
            this.radioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(3)), "WAPRO Mag sprzedaż i magazyn"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(1)), "WAPRO Fakir finanse i księgowość")});
            this.radioGroup.Size = new System.Drawing.Size(311, 99);
            this.radioGroup.StyleController = this.layoutControl;
            this.radioGroup.TabIndex = 0;
            this.radioGroup.SelectedIndexChanged += new System.EventHandler(this.radioGroup_SelectedIndexChanged);
            // 
            // bZamknij
            // 
            this.bZamknij.Location = new System.Drawing.Point(549, 612);
            this.bZamknij.Margin = new System.Windows.Forms.Padding(4);
            this.bZamknij.Name = "bZamknij";
            this.bZamknij.Size = new System.Drawing.Size(122, 27);
            this.bZamknij.StyleController = this.layoutControl;
            this.bZamknij.TabIndex = 1;
            this.bZamknij.Text = "Zamknij";
            this.bZamknij.Click += new System.EventHandler(this.bZamknij_Click);
            // 
            // bZapisz
            // 
            this.bZapisz.Location = new System.Drawing.Point(417, 612);
            this.bZapisz.Margin = new System.Windows.Forms.Padding(4);
            this.bZapisz.Name = "bZapisz";
            this.bZapisz.Size = new System.Drawing.Size(122, 27);
            this.bZapisz.StyleController = this.layoutControl;
            this.bZapisz.TabIndex = 0;
            this.bZapisz.Text = "Zapisz";
            this.bZapisz.Click += new System.EventHandler(this.bZapisz_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlGroup1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupControlitem,
            this.groupControl2item});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 10;
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(671, 639);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // groupControlitem
            // 
            this.groupControlitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lookUpKontekstWywolaniaitem,
            this.memoEdititem,
            this.listFirmitem,
            this.radioGroupitem,
            this.checkEditItem});
            this.groupControlitem.Location = new System.Drawing.Point(0, 0);
            this.groupControlitem.Name = "groupControlitem";
            this.groupControlitem.OptionsItemText.TextToControlDistance = 10;
            this.groupControlitem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.groupControlitem.Size = new System.Drawing.Size(671, 581);
            this.groupControlitem.Text = " ";
            // 
            // lookUpKontekstWywolaniaitem
            // 
            this.lookUpKontekstWywolaniaitem.Control = this.lookUpKontekstWywolania;
            this.lookUpKontekstWywolaniaitem.Location = new System.Drawing.Point(0, 498);
            this.lookUpKontekstWywolaniaitem.Name = "lookUpKontekstWywolaniaitem";
            this.lookUpKontekstWywolaniaitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            this.lookUpKontekstWywolaniaitem.Size = new System.Drawing.Size(645, 31);
            this.lookUpKontekstWywolaniaitem.Text = "Kontekst wywołania";
            this.lookUpKontekstWywolaniaitem.TextSize = new System.Drawing.Size(180, 19);
            // 
            // memoEdititem
            // 
            this.memoEdititem.Control = this.memoEdit;
            this.memoEdititem.Location = new System.Drawing.Point(321, 0);
            this.memoEdititem.Name = "memoEdititem";
            this.memoEdititem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 0, 0, 0);
            this.memoEdititem.Size = new System.Drawing.Size(324, 467);
            this.memoEdititem.TextSize = new System.Drawing.Size(0, 0);
            this.memoEdititem.TextVisible = false;
            // 
            // listFirmitem
            // 
            this.listFirmitem.Control = this.listFirm;
            this.listFirmitem.Location = new System.Drawing.Point(0, 99);
            this.listFirmitem.Name = "listFirmitem";
            this.listFirmitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 10, 10, 0);
            this.listFirmitem.Size = new System.Drawing.Size(321, 368);
            this.listFirmitem.TextSize = new System.Drawing.Size(0, 0);
            this.listFirmitem.TextVisible = false;
            // 
            // radioGroupitem
            // 
            this.radioGroupitem.Control = this.radioGroup;
            this.radioGroupitem.Location = new System.Drawing.Point(0, 0);
            this.radioGroupitem.Name = "radioGroupitem";
            this.radioGroupitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 10, 0, 0);
            this.radioGroupitem.Size = new System.Drawing.Size(321, 99);
            this.radioGroupitem.TextSize = new System.Drawing.Size(0, 0);
            this.radioGroupitem.TextVisible = false;
            // 
            // groupControl2item
            // 
            this.groupControl2item.GroupBordersVisible = false;
            this.groupControl2item.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.bZamknijitem,
            this.bZapiszitem,
            this.emptySpaceItem1,
            this.emptySpaceItem2});
            this.groupControl2item.Location = new System.Drawing.Point(0, 581);
            this.groupControl2item.Name = "groupControl2item";
            this.groupControl2item.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupControl2item.Size = new System.Drawing.Size(671, 58);
            this.groupControl2item.Text = "groupControl2";
            // 
            // bZamknijitem
            // 
            this.bZamknijitem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.bZamknijitem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.bZamknijitem.Control = this.bZamknij;
            this.bZamknijitem.Location = new System.Drawing.Point(549, 0);
            this.bZamknijitem.Name = "bZamknijitem";
            this.bZamknijitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            this.bZamknijitem.Size = new System.Drawing.Size(122, 58);
            this.bZamknijitem.Text = "Esc";
            this.bZamknijitem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.bZamknijitem.TextLocation = DevExpress.Utils.Locations.Right;
            this.bZamknijitem.TextSize = new System.Drawing.Size(122, 19);
            this.bZamknijitem.TextToControlDistance = 2;
            // 
            // bZapiszitem
            // 
            this.bZapiszitem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.bZapiszitem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.bZapiszitem.Control = this.bZapisz;
            this.bZapiszitem.Location = new System.Drawing.Point(417, 0);
            this.bZapiszitem.Name = "bZapiszitem";
            this.bZapiszitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            this.bZapiszitem.Size = new System.Drawing.Size(122, 58);
            this.bZapiszitem.Text = "F10";
            this.bZapiszitem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.bZapiszitem.TextLocation = DevExpress.Utils.Locations.Right;
            this.bZapiszitem.TextSize = new System.Drawing.Size(122, 19);
            this.bZapiszitem.TextToControlDistance = 2;
            // 
            // checkFiltrPrg
            // 
            this.checkFiltrPrg.Location = new System.Drawing.Point(203, 516);
            this.checkFiltrPrg.Name = "checkFiltrPrg";
            this.checkFiltrPrg.Properties.Caption = "";
            this.checkFiltrPrg.Size = new System.Drawing.Size(455, 21);
            this.checkFiltrPrg.StyleController = this.layoutControl;
            this.checkFiltrPrg.TabIndex = 5;
            // 
            // checkEditItem
            // 
            this.checkEditItem.Control = this.checkFiltrPrg;
            this.checkEditItem.Location = new System.Drawing.Point(0, 467);
            this.checkEditItem.Name = "checkEditItem";
            this.checkEditItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            this.checkEditItem.Size = new System.Drawing.Size(645, 31);
            this.checkEditItem.Text = "Czy przekazać filtr z aplikacji ?";
            this.checkEditItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.checkEditItem.TextSize = new System.Drawing.Size(180, 19);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem1.Size = new System.Drawing.Size(417, 58);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(539, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem2.Size = new System.Drawing.Size(10, 58);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // AZPublic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(691, 659);
            this.Controls.Add(this.layoutControl);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("AZPublic.IconOptions.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(693, 699);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(693, 699);
            this.Name = "AZPublic";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "Publikuj analizę";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AZPublic_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpKontekstWywolania.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listFirm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpKontekstWywolaniaitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdititem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listFirmitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZamknijitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZapiszitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkFiltrPrg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);

        }
	}
}
