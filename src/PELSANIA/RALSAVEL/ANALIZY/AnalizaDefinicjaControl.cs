/*
 * A WinForms user control for choosing which dimensions, dimension levels and measures an analysis
 * uses, shown as four DevExpress trees: available and selected dimensions on top, available and
 * selected measures below. Init stores the operation type and either a group id or an analysis
 * entity. It then binds each tree to one of four in-memory lists and fills them from table-valued
 * SQL functions; the selected lists are loaded only when an analysis is passed. Arrow buttons and
 * double-clicks move records between the available and selected lists, and moving a measure can
 * also add or remove the measures tied to it through further queries. For a predefined analysis in
 * Update or Duplicate mode, the first move asks for confirmation and sets a flag the caller can
 * read, and the Ret* properties turn the selected lists into export rows.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using PELSANIA.RALSAVEL.Administrator;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ApplicationLaunching = PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using System.Windows.Forms;
using DevExpress.Utils;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// All state lives in private fields. Callers construct the control, call one Init overload,
    /// let the user move items, then read the Ret* properties. Init does not clear the lists, so a
    /// second Init call adds rows to what is already loaded.
    /// </summary>
    public class AnalizaDefinicjaControl : UserControl
    {
        #region Deklaracje podstawowe
        /// <summary>
        /// Every query switch and click handler branches on this value: Insert uses only the group
        /// id, while Update and Duplicate use the analysis entity.
        /// </summary>
        private OperationType rodzaj;                                               // rodzaj operacji
        /// <summary>
        /// Stays null after the group-id overload of Init, and every non-Insert branch reads it.
        /// </summary>
        private BI_UZYTK_ANALIZA analiza;                                             // aktualny obiekt encji BI_UZYTK_ANALIZA
        private bool CzyZmodyfikowanyPredef;                                        // true - oznacza, ze analiza jest predef, ale zmodyfikowano wymiary lub miary, dlatego usunieto konfig
        /// <summary>
        /// Only the group-id Init overload fills this. Insert branches pass it as the group to the
        /// SQL functions and dependency lookups; Update and Duplicate use the analysis's own group
        /// instead.
        /// </summary>
        private int IdGrupy;                                                        // typ przekazany wraz z metoda Init. Jest wykorzystywany przy NewAnalysys
        #endregion

        #region Eksportowanie danych
        /// <summary>
        /// Built anew on each read and holds only the selected root records; two reads give two
        /// separate lists.
        /// </summary>
        public SortableBindingList<ListDimWybrane> RetListDimWybrane
        {
            get { return RetDimWybrane(); }
        }

        /// <summary>
        /// Built anew on each read and holds only the selected non-root records, that is, the
        /// levels.
        /// </summary>
        public SortableBindingList<ListLevelWybrane> RetListLevelWybrane
        {
            get { return RetLevelWybrane(); }
        }

        /// <summary>
        /// Built anew on each read and holds every selected measure.
        /// </summary>
        public SortableBindingList<ListWybraneMiary> RetListMeasWybrane
        {
            get { return RetMeasWybrane(); }
        }

        /// <summary>
        /// Tells the caller whether the user agreed to lose the default configuration of a
        /// predefined analysis by changing its dimensions or measures.
        /// </summary>
        public bool RetCzyZmodyfikowanyPredef
        {
            get
            {
                return CzyZmodyfikowanyPredef;
            }
        }
        #endregion
        #region Konstruktor

        /// <summary>
        /// Builds only the designer layout. The trees get their field mapping, key fields and data
        /// sources later, in ConfTreeList, when an Init overload runs.
        /// </summary>
        public AnalizaDefinicjaControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Inicjowanie
        /// <summary>
        /// The Insert entry point. Only the available lists are loaded, so both selected trees
        /// start empty.
        /// </summary>
        public void Init(OperationType _rodzaj,int _idGrupy)
        {
            rodzaj = _rodzaj;
            IdGrupy = _idGrupy;
            InitConfiguration();
            InitAllDimensionsAndMeasures();
        }

        /// <summary>
        /// Used for Update and Duplicate. It loads the available lists for the analysis's group,
        /// then the records already chosen for this analysis, so the selected trees start filled
        /// only on this path.
        /// </summary>
        public void Init(OperationType _rodzaj,BI_UZYTK_ANALIZA _analiza)
        {
            rodzaj = _rodzaj;
            analiza = null;
            analiza = _analiza;

            InitConfiguration();
            InitAllDimensionsAndMeasures();
            InitSelectedDimensionsAndMeasured();
        }

        /// <summary>
        /// Binds the trees to the list objects before the loaders fill them; the same list
        /// instances are kept afterwards, so the trees show whatever the loaders add.
        /// </summary>
        private void InitConfiguration()
        {
            ConfTreeList();
            SetImageButton();
        }

        /// <summary>
        /// Both loaders pick their SQL parameters from rodzaj, so rodzaj has to be set first, as
        /// both Init overloads do.
        /// </summary>
        private void InitAllDimensionsAndMeasures()
        {
            InitTreeWszystkieWymiaryDataSource();
            InitTreeWszystkieMiaryDataSource();
        }

        /// <summary>
        /// These loaders read analiza directly, with no mode switch, so they are only reached from
        /// the analysis overload of Init.
        /// </summary>
        private void InitSelectedDimensionsAndMeasured()
        {
            InitTreeWybraneWymiaryDataSource();
            InitTreeWybraneMiaryDataSource();
        }

        /// <summary>
        /// Gives the four arrow buttons the same flat style, a centred image and a transparent back
        /// colour. UseBackColor has to be true or the appearance ignores BackColor.
        /// </summary>
        private void SetImageButton()
        {
            BorderStyles bs = BorderStyles.UltraFlat;
            b_nextDim.ButtonStyle = bs;
            b_nextDim.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            b_nextDim.Appearance.Options.UseBackColor = true;
            b_nextDim.Appearance.BackColor = System.Drawing.Color.Transparent;

            b_prevDim.ButtonStyle = bs;
            b_prevDim.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            b_prevDim.Appearance.Options.UseBackColor = true;
            b_prevDim.Appearance.BackColor = System.Drawing.Color.Transparent;

            b_nextMeas.ButtonStyle = bs;
            b_nextMeas.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            b_nextMeas.Appearance.Options.UseBackColor = true;
            b_nextMeas.Appearance.BackColor = System.Drawing.Color.Transparent;

            b_prevMeas.ButtonStyle = bs;
            b_prevMeas.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            b_prevMeas.Appearance.Options.UseBackColor = true;
            b_prevMeas.Appearance.BackColor = System.Drawing.Color.Transparent; 

        }
        #endregion

        #region Konfiguracja kontrolek

        /// <summary>
        /// The records bound to treeWszystkieWymiary. A dimension has ParentId 0, and each of its
        /// levels has a ParentId equal to that dimension's Id.
        /// </summary>
        private List<IDimDerived> Dim = new List<IDimDerived>();
        /// <summary>
        /// The records bound to treeWybraneWymiary, with the same parent and child layout as Dim;
        /// RetDimWybrane and RetLevelWybrane read it.
        /// </summary>
        private List<IDimDerived> DimWybrane = new List<IDimDerived>();
        /// <summary>
        /// The records bound to treeWszystkieMiary, the measures that can still be chosen.
        /// </summary>
        private List<IMeasDerived> Meas = new List<IMeasDerived>();
        /// <summary>
        /// The records bound to treeWybraneMiary; RetMeasWybrane exports them.
        /// </summary>
        private List<IMeasDerived> MeasWybrane = new List<IMeasDerived>();
        /// <summary>
        /// A scratch list shared by UsunMiaryZalezne and DodajMiaryNadrzedne; each lookup clears it
        /// and refills it from the dependency query.
        /// </summary>
        private List<IMeasDerived> MeasZalezne = new List<IMeasDerived>(); 

        /// <summary>
        /// Shared storage for Id, Tag and Title, which DimDerived inherits to satisfy IDimBase.
        /// </summary>
        public abstract class DimBase : IDimBase
        {
            public int Id { set; get; }
            public String Tag { set; get; }
            public String Title { set; get; }
        }

        public interface IDimBase
        {
            int Id { set; get; }
            String Tag { set; get; }
            String Title { set; get; }
        }

        /// <summary>
        /// One dimension or level row as the trees see it. The TreeList binds to the property names
        /// ParentId, Id2, Caption and NazwaWlasna, so renaming them breaks the field names set in
        /// ConfTreeList.
        /// </summary>
        public interface IDimDerived : IDimBase
        {
            int ParentId { set; get; }
            string Caption { get; }
            string NazwaWlasna { set; get; }
            int Id2 { get; }
            int IdDefWymiar { set; get; }
            int IdDefPoziom { set; get; }
        }

        /// <summary>
        /// A concrete dimension or level record. The trees use it as a bound row, and list lookups
        /// match it by Id.
        /// </summary>
        public class DimDerived : DimBase, IDimDerived, IEquatable<DimDerived>
        {
            public int ParentId { set; get; }
            /// <summary>
            /// The text shown in column 0 is simply the Tag; it has no setter of its own.
            /// </summary>
            public String Caption { get { return Tag; } }
            public string NazwaWlasna { set; get; }
            /// <summary>
            /// This is the tree's key field, and it always mirrors Id, so a level's ParentId has to
            /// equal its dimension's Id.
            /// </summary>
            public int Id2 { get { return Id; } }
            public int IdDefWymiar { set; get; }
            public int IdDefPoziom { set; get; }

            /// <summary>
            /// Because Id2 returns Id, two records are equal exactly when their Id values match,
            /// whatever their names, parents or definition ids.
            /// </summary>
            public bool Equals(DimDerived other)
            {
                if (other == null)
                    return false;
                else if (this.Id == other.Id && this.Id2 == other.Id2)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// List&lt;IDimDerived&gt;.Contains and Remove use the default comparer. An interface
            /// without IEquatable falls back to this override, so the move methods find a record by
            /// Id even when it is a different instance.
            /// </summary>
            public override bool Equals(Object obj)
            {
                if (obj == null)
                    return false;

                DimDerived objDimDerived = obj as DimDerived;
                if (objDimDerived == null)
                    return false;
                else
                    return Equals(objDimDerived);
            }
        }
        /// <summary>
        /// Shared storage for Id, Tag and Title, which MeasDerived inherits to satisfy IMeasBase.
        /// </summary>
        public abstract class MeasBase : IMeasBase
        {
            public int Id { set; get; }
            public String Tag { set; get; }
            public String Title { set; get; }
        }

        public interface IMeasBase
        {
            int Id { set; get; }
            String Tag { set; get; }
            String Title { set; get; }
        }

        /// <summary>
        /// One measure row as the trees see it. MiaraKPI is passed to the dependency check and
        /// written to the export rows.
        /// </summary>
        public interface IMeasDerived : IMeasBase
        {
            int ParentId { set; get; }
            string Caption { get; }
            string NazwaWlasna { set; get; }
            int Id2 { get;  }
            int IdDefMiara { set; get; }
            int MiaraKPI { set; get; }
        }

        /// <summary>
        /// A concrete measure record, used both as a tree row and as the unit moved by the
        /// dependency lookups.
        /// </summary>
        public class MeasDerived : MeasBase, IMeasDerived, IEquatable<MeasDerived>
        {
            public int ParentId { set; get; }
            /// <summary>
            /// Formatting the Tag yields an empty string rather than null if Tag is null.
            /// </summary>
            public string Caption { get { return string.Format("{0}", Tag); } }
            public int Id2 { get { return Id; } }
            public int IdDefMiara { set; get; }
            public string NazwaWlasna { set; get; }
            public int MiaraKPI { set; get; }

            /// <summary>
            /// Because Id2 returns Id, measures are equal when their Id values match, so a measure
            /// from a dependency query matches the one already loaded with the same Id.
            /// </summary>
            public bool Equals(MeasDerived other)
            {
                if (other == null)
                    return false;
                else if (this.Id == other.Id && this.Id2 == other.Id2)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// This override is what List&lt;IMeasDerived&gt;.Contains and Remove reach through the
            /// default comparer, since IMeasDerived does not implement IEquatable.
            /// </summary>
            public override bool Equals(Object obj)
            {
                if (obj == null)
                    return false;

                MeasDerived objMeasDerived = obj as MeasDerived;
                if (objMeasDerived == null)
                    return false;
                else
                    return Equals(objMeasDerived);
            }
        }

        /// <summary>
        /// Binds each tree to its list as a self-referencing hierarchy, with Id2 as the key,
        /// ParentId as the parent link and RootValue 0. For example, a dimension with Id 5 and
        /// ParentId 0 becomes a root, and a level with ParentId 5 is shown under it.
        /// </summary>
        private void ConfTreeList()
        {
            // wszystkie wymiary
            this.treeWszystkieWymiary.ParentFieldName = "ParentId";     
            this.treeWszystkieWymiary.KeyFieldName = "Id2";
            // Column 0 shows Caption and is read-only in every tree. The FieldName values set in
            // InitializeComponent are replaced here.
            this.treeWszystkieWymiary.Columns[0].FieldName = "Caption";
            this.treeWszystkieWymiary.Columns[0].OptionsColumn.AllowEdit = false;
            this.treeWszystkieWymiary.Columns[0].OptionsColumn.ReadOnly = true;
            // State images come from imageList. The handler picks an index only when the node has
            // none yet.
            this.treeWszystkieWymiary.StateImageList = imageList;
            this.treeWszystkieWymiary.GetStateImage += new GetStateImageEventHandler(DimtreeList_GetStateImage);
            this.treeWszystkieWymiary.RootValue = 0;
            // A plain List<T> raises no change notifications, so every later edit to these lists
            // is followed by RefreshDataSource on the matching tree.
            this.treeWszystkieWymiary.DataSource = Dim;
            // wszystkie miary
            this.treeWszystkieMiary.ParentFieldName = "ParentId";     
            this.treeWszystkieMiary.KeyFieldName = "Id2";
            this.treeWszystkieMiary.Columns[0].FieldName = "Caption";
            this.treeWszystkieMiary.Columns[0].OptionsColumn.AllowEdit = false;
            this.treeWszystkieMiary.Columns[0].OptionsColumn.ReadOnly = true;
            this.treeWszystkieMiary.StateImageList = imageList;
            this.treeWszystkieMiary.GetStateImage += new GetStateImageEventHandler(MeastreeList_GetStateImage);
            this.treeWszystkieMiary.RootValue = 0;
            this.treeWszystkieMiary.DataSource = Meas;
            // wybrane wymiary
            this.treeWybraneWymiary.ParentFieldName = "ParentId";     
            this.treeWybraneWymiary.KeyFieldName = "Id2";
            this.treeWybraneWymiary.Columns[0].FieldName = "Caption";
            this.treeWybraneWymiary.Columns[0].OptionsColumn.AllowEdit = false;
            this.treeWybraneWymiary.Columns[0].OptionsColumn.ReadOnly = true;
            // Only the selected-dimensions tree turns off focus for column 0; in the
            // selected-measures tree that column can still take focus.
            this.treeWybraneWymiary.Columns[0].OptionsColumn.AllowFocus = false;
            // Column 1 edits NazwaWlasna in place, and the edited text is what the Ret* methods
            // export as the custom name.
            this.treeWybraneWymiary.Columns[1].FieldName = "NazwaWlasna";
            this.treeWybraneWymiary.Columns[1].OptionsColumn.AllowEdit = true;
            this.treeWybraneWymiary.Columns[1].OptionsColumn.ReadOnly = false;
            this.treeWybraneWymiary.StateImageList = imageList;
            this.treeWybraneWymiary.GetStateImage +=new GetStateImageEventHandler(DimtreeList_GetStateImage);
            this.treeWybraneWymiary.RootValue = 0;
            this.treeWybraneWymiary.DataSource = DimWybrane;
            // wybrane miary
            this.treeWybraneMiary.ParentFieldName = "ParentId";     
            this.treeWybraneMiary.KeyFieldName = "Id2";
            this.treeWybraneMiary.Columns[0].FieldName = "Caption";
            this.treeWybraneMiary.Columns[0].OptionsColumn.AllowEdit = false;
            this.treeWybraneMiary.Columns[0].OptionsColumn.ReadOnly = true;
            // As in the selected-dimensions tree, the second column is the one the user can edit.
            this.treeWybraneMiary.Columns[1].FieldName = "NazwaWlasna";
            this.treeWybraneMiary.Columns[1].OptionsColumn.AllowEdit = true;
            this.treeWybraneMiary.Columns[1].OptionsColumn.ReadOnly = false;
            this.treeWybraneMiary.StateImageList = imageList;
            this.treeWybraneMiary.GetStateImage += new GetStateImageEventHandler(MeastreeList_GetStateImage);
            this.treeWybraneMiary.RootValue = 0;
            this.treeWybraneMiary.DataSource = MeasWybrane;
        }

        /// <summary>
        /// Reads the dimensions and levels already saved for the analysis through
        /// fn_RetSelectDimLevelTree, keyed by the analysis's group and its own id. Rows keep their
        /// stored NazwaWlasna, unlike the available loaders, which start it from Tag.
        /// </summary>
        private void InitTreeWybraneWymiaryDataSource()
        {
            // pobieram wybrane wymiary 
            SqlConnection conb = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
            SqlCommand comb = new SqlCommand("select Id,Tag,Title,ParentId,IdDefWymiar,IdDefPoziom,NazwaWlasna from dbo.fn_RetSelectDimLevelTree(@IdDefGrupaAnaliz,@IdUzytkAnalizy)", conb);
            // przekazuje parametry
            comb.Parameters.Add("IdDefGrupaAnaliz", SqlDbType.Int);
            // analiza is read without a check, which is why only the analysis overload of Init
            // reaches this method.
            comb.Parameters["IdDefGrupaAnaliz"].Value = analiza.ID_DEF_GRUPA_ANALIZ;
            comb.Parameters.Add("IdUzytkAnalizy", SqlDbType.Int);
            comb.Parameters["IdUzytkAnalizy"].Value = analiza.ID_UZYTK_ANALIZY;
            conb.Open();
            SqlDataReader dtb = comb.ExecuteReader();
            while (dtb.Read())
            {
                IDimDerived dim = new DimDerived();
                // A NULL in a numeric column makes Convert.ToInt32 throw, because DBNull does not
                // convert to int; text columns turn into empty strings through ToString instead.
                dim.Id = Convert.ToInt32(dtb["Id"]);
                dim.Tag = dtb["Tag"].ToString();
                dim.Title = dtb["Title"].ToString();
                dim.ParentId = Convert.ToInt32(dtb["ParentId"]);
                dim.IdDefWymiar = Convert.ToInt32(dtb["IdDefWymiar"]);
                dim.IdDefPoziom = Convert.ToInt32(dtb["IdDefPoziom"]);
                dim.NazwaWlasna = dtb["NazwaWlasna"].ToString();
                DimWybrane.Add(dim);
            }
            dtb.Close();
            conb.Close(); 
        }

        /// <summary>
        /// Reads the measures already chosen for the analysis. Unlike the dimension query, it also
        /// passes the licence variant, so the returned set depends on that variant.
        /// </summary>
        private void InitTreeWybraneMiaryDataSource()
        {
            // pobranie wybranych miar 
            SqlConnection conm = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
            SqlCommand comm = new SqlCommand("select Id,Tag,Title,ParentId,IdDefMiara,NazwaWlasna,MiaraKPI from dbo.fn_RetSelectMeasuresTree(@IdDefGrupaAnaliz,@IdUzytkAnalizy,@wariant)", conm);
            comm.Parameters.Add("IdDefGrupaAnaliz", SqlDbType.Int);
            comm.Parameters["IdDefGrupaAnaliz"].Value = analiza.ID_DEF_GRUPA_ANALIZ;
            comm.Parameters.Add("IdUzytkAnalizy", SqlDbType.Int);
            comm.Parameters["IdUzytkAnalizy"].Value = analiza.ID_UZYTK_ANALIZY;
            comm.Parameters.Add("wariant", SqlDbType.Int);
            // The variant enum is passed as its integer value into an int parameter.
            comm.Parameters["wariant"].Value = (int)ApplicationLaunching.Data.WaproAdmin.Licencja.Variant;
            conm.Open();
            SqlDataReader dtm = comm.ExecuteReader();
            while (dtm.Read())
            {
                IMeasDerived meas = new MeasDerived();
                meas.Id = Convert.ToInt32(dtm["Id"]);
                meas.Tag = dtm["Tag"].ToString();
                meas.Title = dtm["Title"].ToString();
                meas.ParentId = Convert.ToInt32(dtm["ParentId"]);
                meas.IdDefMiara = Convert.ToInt32(dtm["IdDefMiara"]);
                meas.NazwaWlasna = dtm["NazwaWlasna"].ToString();
                // MiaraKPI is read as a 16-bit value and widened into the int property, so a
                // stored value outside the Int16 range makes Convert throw OverflowException.
                meas.MiaraKPI = Convert.ToInt16(dtm["MiaraKPI"]);
                MeasWybrane.Add(meas);
            }
            dtm.Close();
            conm.Close(); 
        }

        /// <summary>
        /// Loads every dimension and level the user may pick. Insert asks for group IdGrupy with
        /// analysis id 0 and rodzaj 0, while Update and Duplicate pass the analysis's group and id
        /// with rodzaj 1. Any exception is caught and shown as an information message, leaving Dim
        /// with whatever rows were read before the failure.
        /// </summary>
        private void InitTreeWszystkieWymiaryDataSource()
        {
            try
            {
                // pobieram wszystkie wymiary (ograniczam zalezne)
                SqlConnection conb = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
                SqlCommand comb = new SqlCommand("select Id,Tag,Title,ParentId,IdDefWymiar,IdDefPoziom from dbo.fn_RetAllDimLevelTree(@IdDefGrupaAnaliz,@IdUzytkAnalizy,@rodzaj)", conb);
                // parametry
                comb.Parameters.Add("IdDefGrupaAnaliz", SqlDbType.Int);
                comb.Parameters.Add("IdUzytkAnalizy", SqlDbType.Int);
                comb.Parameters.Add("rodzaj", SqlDbType.SmallInt);
                // przekazuje parametry
                switch (rodzaj)
                {
                    // Only Insert, Update and Duplicate set values here; any other mode leaves the
                    // three parameters without values.
                    case OperationType.Insert:
                        comb.Parameters["IdDefGrupaAnaliz"].Value = IdGrupy;
                        comb.Parameters["IdUzytkAnalizy"].Value = 0;
                        comb.Parameters["rodzaj"].Value = 0;
                        break;
                    case OperationType.Update:
                        comb.Parameters["IdDefGrupaAnaliz"].Value = analiza.ID_DEF_GRUPA_ANALIZ;
                        comb.Parameters["IdUzytkAnalizy"].Value = analiza.ID_UZYTK_ANALIZY;
                        comb.Parameters["rodzaj"].Value = 1;
                        break;
                    case OperationType.Duplicate:
                        comb.Parameters["IdDefGrupaAnaliz"].Value = analiza.ID_DEF_GRUPA_ANALIZ;
                        comb.Parameters["IdUzytkAnalizy"].Value = analiza.ID_UZYTK_ANALIZY;
                        comb.Parameters["rodzaj"].Value = 1;
                        break;
                }
                conb.Open();
                SqlDataReader dtb = comb.ExecuteReader();
                while (dtb.Read())
                {
                    IDimDerived dim = new DimDerived();
                    dim.Id = Convert.ToInt32(dtb["Id"]);
                    dim.Tag = dtb["Tag"].ToString();
                    dim.Title = dtb["Title"].ToString();
                    dim.ParentId = Convert.ToInt32(dtb["ParentId"]);
                    dim.IdDefWymiar = Convert.ToInt32(dtb["IdDefWymiar"]);
                    dim.IdDefPoziom = Convert.ToInt32(dtb["IdDefPoziom"]);
                    // An available record has no custom name yet, so NazwaWlasna starts as the
                    // Tag; this is the text shown in the name column once the record moves to the
                    // selected tree.
                    dim.NazwaWlasna = dtb["Tag"].ToString();
                    Dim.Add(dim);
                }
                dtb.Close();
                conb.Close(); 
            }
            catch(Exception ex)
            {
                MSG.Informacja(ex.Message);
            }
        }

        /// <summary>
        /// Uses the same mode switch as the dimension loader, plus the licence variant. There is no
        /// try block here, so a database error reaches the caller of Init.
        /// </summary>
        private void InitTreeWszystkieMiaryDataSource()
        {
            // pobranie wszystkich miar 
            SqlConnection conm = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
            SqlCommand comm = new SqlCommand("select Id,Tag,Title,ParentId,IdDefMiara,MiaraKPI from dbo.fn_RetAllMeasuresTree(@IdDefGrupaAnaliz,@IdUzytkAnalizy,@rodzaj,@wariant)", conm);
            comm.Parameters.Add("IdDefGrupaAnaliz", SqlDbType.Int);
            comm.Parameters.Add("IdUzytkAnalizy", SqlDbType.Int);
            comm.Parameters.Add("rodzaj", SqlDbType.SmallInt);
            comm.Parameters.Add("wariant", SqlDbType.Int);
            // przekazuje parametry
            switch (rodzaj)
            {
                case OperationType.Insert:
                    comm.Parameters["IdDefGrupaAnaliz"].Value = IdGrupy;
                    comm.Parameters["IdUzytkAnalizy"].Value = 0;
                    comm.Parameters["rodzaj"].Value = 0;
                    comm.Parameters["wariant"].Value = (int)ApplicationLaunching.Data.WaproAdmin.Licencja.Variant;
                    break;
                case OperationType.Update:
                    comm.Parameters["IdDefGrupaAnaliz"].Value = analiza.ID_DEF_GRUPA_ANALIZ;
                    comm.Parameters["IdUzytkAnalizy"].Value = analiza.ID_UZYTK_ANALIZY;
                    comm.Parameters["rodzaj"].Value = 1;
                    comm.Parameters["wariant"].Value = (int)ApplicationLaunching.Data.WaproAdmin.Licencja.Variant;
                    break;
                case OperationType.Duplicate:
                    comm.Parameters["IdDefGrupaAnaliz"].Value = analiza.ID_DEF_GRUPA_ANALIZ;
                    comm.Parameters["IdUzytkAnalizy"].Value = analiza.ID_UZYTK_ANALIZY;
                    comm.Parameters["rodzaj"].Value = 1;
                    comm.Parameters["wariant"].Value = (int)ApplicationLaunching.Data.WaproAdmin.Licencja.Variant;                   
                    break;
            }
            conm.Open();
            SqlDataReader dtm = comm.ExecuteReader();
            while (dtm.Read())
            {
                IMeasDerived meas = new MeasDerived();
                meas.Id = Convert.ToInt32(dtm["Id"]);
                meas.Tag = dtm["Tag"].ToString();
                meas.Title = dtm["Title"].ToString();
                meas.ParentId = Convert.ToInt32(dtm["ParentId"]);
                meas.IdDefMiara = Convert.ToInt32(dtm["IdDefMiara"]);
                // As with dimensions, the custom name starts as the Tag until the user edits it in
                // the selected tree.
                meas.NazwaWlasna = dtm["Tag"].ToString();
                meas.MiaraKPI = Convert.ToInt16(dtm["MiaraKPI"]);
                Meas.Add(meas);
            }
            dtm.Close();
            conm.Close(); 
        }

        /// <summary>
        /// For example, a dimension node at level 0 gets image 0 and a level node at level 1 gets
        /// image 1. A node whose index is already set (not -1) keeps it.
        /// </summary>
        void DimtreeList_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            if (e.NodeImageIndex == -1)
                e.NodeImageIndex = e.Node.Level == 0 ? 0 : 1;
            
        }

        /// <summary>
        /// Only top-level measure nodes get image 2; deeper nodes stay at -1 and show no state
        /// image.
        /// </summary>
        void MeastreeList_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            if (e.NodeImageIndex == -1 && e.Node.Level == 0)
                e.NodeImageIndex = 2;
                
        }
        #endregion

        #region Przetwarzanie wymiarów

        // NEXT - Dodaje zaznaczone element do nowego drzewa
        private void NextDim()
        {
            // Moves the focused node of the available-dimensions tree into DimWybrane. A level
            // brings its dimension along, and a dimension brings all its levels. Records are
            // fetched as Dim[node.Id], which relies on each node Id matching the record's position
            // in Dim.
            treeWszystkieWymiary.BeginUnboundLoad();
            treeWybraneWymiary.BeginUnboundLoad();         // bez tego wystepowal blad przy wykonywaniu kilku iteracji
            // The arrow buttons have AllowFocus off, so clicking one leaves focus in the tree and
            // this check can pass. If the available tree is not focused, nothing moves.
            if (treeWszystkieWymiary.Focused && treeWszystkieWymiary.FocusedNode != null)
            {
                TreeListNode tln = treeWszystkieWymiary.FindNodeByID(treeWszystkieWymiary.FocusedNode.Id);
                // Level branch, traced with dimension A (Id 1) and levels A1 (Id 2) and A2 (Id 3).
                // Moving A1 adds A and A1 to DimWybrane and removes A1 from Dim, while A keeps A2
                // and stays. Moving A2 finds A already selected (Contains compares Id), adds A2
                // and removes it from Dim, and the root sweep then drops A, now childless.
                if (tln != null && tln.Level != 0)
                {
                    // aby mozna bylo utworzyc item DimWybrane wlasciwe dla drzewa wybrane, utworzylem item-a dla rodzica
                    // ID2 podczas trwania przetwarzania jest tym samym cos co dostarczone przez baze danych ale jak ktos chce to moze zmienic
                    if (!DimWybrane.Contains(treeWszystkieWymiary.GetDataRecordByNode(tln.ParentNode) as IDimDerived))
                    {
                        DimWybrane.Add(Dim[tln.ParentNode.Id]);
                    }
                    if (!DimWybrane.Contains(treeWszystkieWymiary.GetDataRecordByNode(tln) as IDimDerived))
                    {
                        DimWybrane.Add(Dim[tln.Id]);
                    }
                    // Refresh repaints and RefreshDataSource rebuilds the nodes from the list.
                    // Each list edit is followed by both on the tree it belongs to.
                    treeWybraneWymiary.Refresh();
                    treeWybraneWymiary.RefreshDataSource();
                    Dim.Remove(treeWszystkieWymiary.GetDataRecordByNode(tln) as IDimDerived);
                    treeWszystkieWymiary.Refresh();
                    treeWszystkieWymiary.RefreshDataSource();
                    // Walks the root nodes as they were before the sweep's own removals, because
                    // the tree rebuilds only on the RefreshDataSource after the loop. Every root
                    // without children is removed from Dim, so a dimension leaves the available
                    // tree once its last level has moved.
                    foreach (TreeListNode root in treeWszystkieWymiary.Nodes)
                    {
                        if (!root.HasChildren)
                        {
                            if (root.Level == 0)
                            {
                                TreeListNode rel = treeWszystkieWymiary.FindNodeByID(root.Id);
                                if (rel != null)
                                    Dim.Remove(treeWszystkieWymiary.GetDataRecordByNode(rel) as IDimDerived);
                            }
                        }
                    }
                    treeWszystkieWymiary.Refresh();
                    treeWszystkieWymiary.RefreshDataSource();
                }
                else
                {
                    // Dimension branch. The dimension and each of its levels are added only if not
                    // already selected, so levels moved earlier one by one are not duplicated.
                    TreeListNodes tlnl = tln.Nodes;
                    if (!DimWybrane.Contains(treeWszystkieWymiary.GetDataRecordByNode(tln) as IDimDerived))
                    {
                        DimWybrane.Add(Dim[tln.Id]);
                    }
                    foreach (TreeListNode node in tlnl)
                    {
                        if (!DimWybrane.Contains(treeWszystkieWymiary.GetDataRecordByNode(node) as IDimDerived))
                        {
                            DimWybrane.Add(Dim[node.Id]);
                        }
                    }
                    treeWybraneWymiary.Refresh();
                    treeWybraneWymiary.RefreshDataSource();
                    // Instead of Dim.Remove as in the level branch, DeleteNode takes the dimension
                    // node out together with its levels.
                    treeWszystkieWymiary.DeleteNode(tln);
                    treeWszystkieWymiary.Refresh();
                    treeWszystkieWymiary.RefreshDataSource();
                }
            }
            treeWszystkieWymiary.EndUnboundLoad();
            treeWybraneWymiary.EndUnboundLoad();
        }

        // NEXT - Dodaje zaznaczony element do drzewa w analizie
        private void b_nextDim_Click(object sender, EventArgs e)
        {
            // Insert mode moves without asking. In Update or Duplicate, a predefined analysis
            // (KodPredef not 0) asks once: Yes sets CzyZmodyfikowanyPredef so later moves skip the
            // question, and No leaves both lists untouched. The flag is set only when the
            // available tree still has nodes.
            switch (rodzaj)
            {
                case OperationType.Insert:
                    if (treeWszystkieWymiary.Nodes.Count > 0)
                    {
                        NextDim();
                    }                    
                    break;
                default:
                    if (analiza.KodPredef != 0 && !CzyZmodyfikowanyPredef && (rodzaj == OperationType.Duplicate || rodzaj == OperationType.Update))
                    {
                        if (MSG.Pytanie("Analiza ma status predefiniowanej oraz posiada domyślną konfigurację.\nZmiana definicji wymiarów spowoduje skasowanie tej konfiguracji.\nCzy chcesz kontynuować?") == DialogResult.Yes)
                        {
                            if (treeWszystkieWymiary.Nodes.Count > 0)
                            {
                                CzyZmodyfikowanyPredef = true;
                                NextDim();
                            }
                        }
                    }
                    else
                    {
                        if (treeWszystkieWymiary.Nodes.Count > 0)
                        {
                            NextDim();
                        }
                    }
                    break;
            }            
        }

        // PREV - Usuwa zaznaczony element z drzewa w analizie
        private void PrevDim()
        {
            // The reverse of NextDim: it moves the focused selected node back into Dim and fetches
            // records as DimWybrane[node.Id]. A level takes its dimension back only when Dim lacks
            // it, and the root sweep drops a selected dimension once its last level is gone.
            treeWszystkieWymiary.BeginUnboundLoad();
            treeWybraneWymiary.BeginUnboundLoad();         // bez wystepowal blad przy wykonywaniu kilku iteracji
            if (treeWybraneWymiary.Focused && treeWybraneWymiary.FocusedNode != null)
            {
                TreeListNode tln = treeWybraneWymiary.FindNodeByID(treeWybraneWymiary.FocusedNode.Id);
                if (tln != null && tln.Level != 0)
                {
                    // Before a level and its dimension go back, their custom names are reset to
                    // the Tag, because the same object returns to the available list; a name typed
                    // in the selected tree is lost.
                    if (!Dim.Contains(treeWybraneWymiary.GetDataRecordByNode(tln.ParentNode) as IDimDerived))
                    {
                        (treeWybraneWymiary.GetDataRecordByNode(tln.ParentNode) as IDimDerived).NazwaWlasna = (treeWybraneWymiary.GetDataRecordByNode(tln.ParentNode) as IDimDerived).Tag;
                        Dim.Add(DimWybrane[tln.ParentNode.Id]);
                    }
                    if (!Dim.Contains(treeWybraneWymiary.GetDataRecordByNode(tln) as IDimDerived))
                    {
                        (treeWybraneWymiary.GetDataRecordByNode(tln) as IDimDerived).NazwaWlasna = (treeWybraneWymiary.GetDataRecordByNode(tln) as IDimDerived).Tag;
                        Dim.Add(DimWybrane[tln.Id]);
                    }
                    treeWszystkieWymiary.Refresh();
                    treeWszystkieWymiary.RefreshDataSource();
                    DimWybrane.Remove(treeWybraneWymiary.GetDataRecordByNode(tln) as IDimDerived);
                    treeWybraneWymiary.Refresh();
                    treeWybraneWymiary.RefreshDataSource();
                    // Same sweep as in NextDim, this time over the selected tree: a selected
                    // dimension left with no levels is removed from DimWybrane.
                    foreach (TreeListNode root in treeWybraneWymiary.Nodes)
                    {
                        if (!root.HasChildren)
                        {
                            if (root.Level == 0)
                            {
                                TreeListNode rel = treeWybraneWymiary.FindNodeByID(root.Id);
                                if (rel != null)
                                {
                                    DimWybrane.Remove(treeWybraneWymiary.GetDataRecordByNode(rel) as IDimDerived);
                                }
                            }
                        }
                    }
                    treeWybraneWymiary.Refresh();
                    treeWybraneWymiary.RefreshDataSource();
                }
                else
                {
                    // Dimension branch. Unlike the level branch, names are not reset here, so
                    // records moved back this way keep any custom name they had.
                    TreeListNodes tlnl = tln.Nodes;
                    if (!Dim.Contains(treeWybraneWymiary.GetDataRecordByNode(tln) as IDimDerived))
                    {
                        Dim.Add(DimWybrane[tln.Id]);
                    }
                    foreach (TreeListNode node in tlnl)
                    {
                        if (!Dim.Contains(treeWybraneWymiary.GetDataRecordByNode(node) as IDimDerived))
                        {
                            Dim.Add(DimWybrane[node.Id]);
                        }
                    }
                    treeWszystkieWymiary.Refresh();
                    treeWszystkieWymiary.RefreshDataSource();
                    // DeleteNode takes the dimension node and its levels out of the selected tree
                    // in one step.
                    treeWybraneWymiary.DeleteNode(tln);
                    treeWybraneWymiary.Refresh();
                    treeWybraneWymiary.RefreshDataSource();
                }
            }
            treeWszystkieWymiary.EndUnboundLoad();
            treeWybraneWymiary.EndUnboundLoad();
        }

        // PREV - Usuwa zaznaczony element z drzewa w analizie
        private void b_prevDim_Click(object sender, EventArgs e)
        {
            // Follows the same confirmation rule as b_nextDim_Click, with the node count checked
            // on the selected tree instead.
            switch (rodzaj)
            {
                case OperationType.Insert:
                    if (treeWybraneWymiary.Nodes.Count > 0)
                    {
                        PrevDim();
                    }                    
                    break;
                default:
                    if (analiza.KodPredef != 0 && !CzyZmodyfikowanyPredef && (rodzaj == OperationType.Duplicate || rodzaj == OperationType.Update))
                    {
                        if (MSG.Pytanie("Analiza ma status predefiniowanej oraz posiada domyślną konfigurację.\nZmiana definicji wymiarów spowoduje skasowanie tej konfiguracji.\nCzy chcesz kontynuować?") == DialogResult.Yes)
                        {
                            if (treeWybraneWymiary.Nodes.Count > 0)
                            {
                                CzyZmodyfikowanyPredef = true;
                                PrevDim();
                            }
                        }
                    }
                    else
                    {
                        if (treeWybraneWymiary.Nodes.Count > 0)
                        {
                            PrevDim();
                        }
                    }
                    break;
            } 
        }

        #endregion

        #region Przetwarzanie miar

        // NEXT - Dodaje zaznaczone element do nowego drzewa
        private void NextMeas()
        {
            // Moves the focused available measure, at any tree level, into MeasWybrane. If it was
            // not yet selected, funkcje.SprCzyMiaraJestPowiazana is called with a second argument
            // of 1. A non-empty result lists the measures this one depends on; the user is told,
            // and DodajMiaryNadrzedne adds them to the selection too.
            treeWszystkieMiary.BeginUnboundLoad();
            treeWybraneMiary.BeginUnboundLoad();         // bez tego wystepowal blad przy wykonywaniu kilku iteracji
            if (treeWszystkieMiary.Focused && treeWszystkieMiary.FocusedNode != null)
            {
                TreeListNode tln = treeWszystkieMiary.FindNodeByID(treeWszystkieMiary.FocusedNode.Id);
                // node and tln point to the same focused node; node is the record later removed
                // from Meas, matched by Id.
                IMeasDerived node = treeWszystkieMiary.GetDataRecordByNode(treeWszystkieMiary.FocusedNode) as IMeasDerived;
                if (tln != null)
                {
                    if (!MeasWybrane.Contains(treeWszystkieMiary.GetDataRecordByNode(tln) as IMeasDerived))
                    {
                        MeasWybrane.Add(Meas[tln.Id]);
                        // miary zalezne - komunikat info
                        string link = funkcje.SprCzyMiaraJestPowiazana((treeWszystkieMiary.GetDataRecordByNode(tln) as IMeasDerived).IdDefMiara, 1, (treeWszystkieMiary.GetDataRecordByNode(tln) as IMeasDerived).MiaraKPI);
                        if (link.Length > 0)
                        {
                            MSG.Informacja("Wybrana miara jest zależna od miar: " + link + "\nWystąpienie tych miar jest obowiązkowe i zostaną one dodane do analizy");
                            // The group used for the dependency query is IdGrupy in Insert mode
                            // and the analysis's own group in Update and Duplicate.
                            switch (rodzaj)
                            {
                                case OperationType.Insert:
                                    DodajMiaryNadrzedne((treeWszystkieMiary.GetDataRecordByNode(tln) as IMeasDerived).IdDefMiara, IdGrupy);
                                    break;
                                case OperationType.Update:
                                case OperationType.Duplicate:
                                    DodajMiaryNadrzedne((treeWszystkieMiary.GetDataRecordByNode(tln) as IMeasDerived).IdDefMiara, analiza.ID_DEF_GRUPA_ANALIZ);
                                    break;
                            }
                        }
                    }
                    treeWybraneMiary.Refresh();
                    treeWybraneMiary.RefreshDataSource();
                    // The measure is removed from Meas whether or not it had to be added, and
                    // after any dependent measures have been moved.
                    Meas.Remove(node);
                    treeWszystkieMiary.Refresh();
                    treeWszystkieMiary.RefreshDataSource();
                }
            }
            treeWszystkieMiary.EndUnboundLoad();
            treeWybraneMiary.EndUnboundLoad();
        }

        // NEXT - Dodaje zaznaczony element do drzewa w analizie
        private void b_nextMeas_Click(object sender, EventArgs e)
        {
            // Adds one more BeginUnboundLoad/EndUnboundLoad pair on the available tree around the
            // pair NextMeas opens itself. Otherwise the confirmation rule matches b_nextDim_Click,
            // with the measures wording.
            treeWszystkieMiary.BeginUnboundLoad();
            switch (rodzaj)
            {
                case OperationType.Insert:
                    if (treeWszystkieMiary.Nodes.Count > 0)
                    {
                        // dodaje pozycje
                        NextMeas();
                    }
                    break;
                default:
                    if (analiza.KodPredef != 0 && !CzyZmodyfikowanyPredef && (rodzaj == OperationType.Duplicate || rodzaj == OperationType.Update))
                    {
                        if (MSG.Pytanie("Analiza ma status predefiniowanej oraz posiada domyślną konfigurację.\nZmiana definicji miar spowoduje skasowanie tej konfiguracji.\nCzy chcesz kontynuować?") == DialogResult.Yes)
                        {
                            if (treeWszystkieMiary.Nodes.Count > 0)
                            {
                                CzyZmodyfikowanyPredef = true;
                                NextMeas();
                            }
                        }
                    }
                    else
                    {
                        if (treeWszystkieMiary.Nodes.Count > 0)
                        {
                            NextMeas();
                        }
                    }
                    break;
            }
            treeWszystkieMiary.EndUnboundLoad();
        }

        /// <summary>
        /// Runs fn_RetZaleznoscMiary with a final argument of 0 for the given measure and group.
        /// Each returned measure leaves MeasWybrane and, if Meas lacks it, goes back there with its
        /// name reset to the Tag. Matching is by Id through MeasDerived.Equals. Only SqlException
        /// is caught and shown as an error; other failures propagate.
        /// </summary>
        private void UsunMiaryZalezne(int IdMiary, int IdGrupy)
        {
            try
            {
                // Clearing first keeps results from the previous lookup from being processed
                // again.
                MeasZalezne.Clear();
                SqlConnection conm = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
                SqlCommand comm = new SqlCommand("select Id,Tag,Title,ParentId,IdDefMiara,NazwaWlasna from dbo.fn_RetZaleznoscMiary(@IdDefGrupaAnaliz,@IdMiary,0)", conm);
                comm.Parameters.Add("IdDefGrupaAnaliz", SqlDbType.Int);
                comm.Parameters["IdDefGrupaAnaliz"].Value = IdGrupy;
                comm.Parameters.Add("IdMiary", SqlDbType.Int);
                comm.Parameters["IdMiary"].Value = IdMiary;
                conm.Open();
                SqlDataReader dtm = comm.ExecuteReader();
                while (dtm.Read())
                {
                    // MiaraKPI is not read from this query, so records built here keep 0 in that
                    // property.
                    IMeasDerived meas = new MeasDerived();
                    meas.Id = Convert.ToInt32(dtm["Id"]);
                    meas.Tag = dtm["Tag"].ToString();
                    meas.Title = dtm["Title"].ToString();
                    meas.ParentId = Convert.ToInt32(dtm["ParentId"]);
                    meas.IdDefMiara = Convert.ToInt32(dtm["IdDefMiara"]);
                    meas.NazwaWlasna = dtm["NazwaWlasna"].ToString();
                    MeasZalezne.Add(meas);
                }
                dtm.Close();
                conm.Close();
                foreach (IMeasDerived item in MeasZalezne)
                {
                    if (MeasWybrane.Contains(item))
                        MeasWybrane.Remove(item);
                    if (!Meas.Contains(item))
                    {
                        item.NazwaWlasna = item.Tag;
                        Meas.Add(item);
                    }
                }
            }
            catch (SqlException se)
            {
                MSG.Blad(se.Message);
            }
        }

        /// <summary>
        /// The counterpart of UsunMiaryZalezne, with a final argument of 1. Each returned measure
        /// joins MeasWybrane if missing, keeping the NazwaWlasna the query returned, and is removed
        /// from Meas. For example, selecting a measure whose query returns two others leaves three
        /// new records in the selection.
        /// </summary>
        private void DodajMiaryNadrzedne(int IdMiary, int IdGrupy)
        {
            try
            {
                MeasZalezne.Clear();
                SqlConnection conm = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
                SqlCommand comm = new SqlCommand("select Id,Tag,Title,ParentId,IdDefMiara,NazwaWlasna from dbo.fn_RetZaleznoscMiary(@IdDefGrupaAnaliz,@IdMiary,1)", conm);
                comm.Parameters.Add("IdDefGrupaAnaliz", SqlDbType.Int);
                comm.Parameters["IdDefGrupaAnaliz"].Value = IdGrupy;
                comm.Parameters.Add("IdMiary", SqlDbType.Int);
                comm.Parameters["IdMiary"].Value = IdMiary;
                conm.Open();
                SqlDataReader dtm = comm.ExecuteReader();
                while (dtm.Read())
                {
                    IMeasDerived meas = new MeasDerived();
                    meas.Id = Convert.ToInt32(dtm["Id"]);
                    meas.Tag = dtm["Tag"].ToString();
                    meas.Title = dtm["Title"].ToString();
                    meas.ParentId = Convert.ToInt32(dtm["ParentId"]);
                    meas.IdDefMiara = Convert.ToInt32(dtm["IdDefMiara"]);
                    meas.NazwaWlasna = dtm["NazwaWlasna"].ToString();
                    MeasZalezne.Add(meas);
                }
                dtm.Close();
                conm.Close();
                foreach (IMeasDerived item in MeasZalezne)
                {
                    // A dependency that is already selected keeps its existing record and the new
                    // instance is dropped; Remove takes out the first record in Meas with the same
                    // Id.
                    if (!MeasWybrane.Contains(item))
                        MeasWybrane.Add(item);
                    if (Meas.Contains(item))
                        Meas.Remove(item);
                }
            }
            catch (SqlException se)
            {
                MSG.Blad(se.Message);
            }
        }

        // PREV - Usuwa zaznaczony element z drzewa w analizie
        private void PrevMeas()
        {
            // Moves the focused selected measure back to Meas. If it was absent there,
            // SprCzyMiaraJestPowiazana is called with 0. A non-empty result warns that dependent
            // measures go as well, and UsunMiaryZalezne returns them, looked up by the node's
            // IdDefMiara. Unlike PrevDim, the returned record keeps its custom name.
            treeWszystkieMiary.BeginUnboundLoad();
            treeWybraneMiary.BeginUnboundLoad();         // bez tego wystepowal blad przy wykonywaniu kilku iteracji
            if (treeWybraneMiary.Focused && treeWybraneMiary.FocusedNode != null)
            {
                TreeListNode tln = treeWybraneMiary.FindNodeByID(treeWybraneMiary.FocusedNode.Id);
                IMeasDerived node = treeWybraneMiary.GetDataRecordByNode(treeWybraneMiary.FocusedNode) as IMeasDerived;
                if (tln != null)
                {
                    if (!Meas.Contains(treeWybraneMiary.GetDataRecordByNode(tln) as IMeasDerived))
                    {
                        Meas.Add(MeasWybrane[tln.Id]);
                        // miary nadrzedne - komunikat info
                        string link = funkcje.SprCzyMiaraJestPowiazana((treeWybraneMiary.GetDataRecordByNode(tln) as IMeasDerived).IdDefMiara, 0,(treeWybraneMiary.GetDataRecordByNode(tln) as IMeasDerived).MiaraKPI);
                        if (link.Length > 0)
                        {
                            MSG.Informacja("Wybrana miara jest powiązana z miarą: " + link + "\nUsunięcie miary nadrzędnej spowoduje usunięcie miary powiązanej, która jest od niej zależna");
                            switch (rodzaj)
                            {
                                case OperationType.Insert:
                                    UsunMiaryZalezne(node.IdDefMiara, IdGrupy);
                                    break;
                                case OperationType.Update:
                                case OperationType.Duplicate:
                                    UsunMiaryZalezne(node.IdDefMiara, analiza.ID_DEF_GRUPA_ANALIZ);
                                    break;
                            }
                        }
                    }
                    treeWszystkieMiary.Refresh();
                    treeWszystkieMiary.RefreshDataSource();
                    // Removal from MeasWybrane happens after any dependents are moved, whether or
                    // not the measure itself had to be added to Meas.
                    MeasWybrane.Remove(node);
                    treeWybraneMiary.Refresh();
                    treeWybraneMiary.RefreshDataSource();
                }
            }
            treeWszystkieMiary.EndUnboundLoad();
            treeWybraneMiary.EndUnboundLoad();
        }

        // PREV - Usuwa zaznaczony element z drzewa w analizie
        private void b_prevMeas_Click(object sender, EventArgs e)
        {
            // Follows the same confirmation rule as the other handlers, with the node count
            // checked on the selected measures tree.
            switch (rodzaj)
            {
                case OperationType.Insert:
                    if (treeWybraneMiary.Nodes.Count > 0)
                    {
                        PrevMeas();
                    }
                    break;
                default:
                    if (analiza.KodPredef != 0 && !CzyZmodyfikowanyPredef && (rodzaj == OperationType.Duplicate || rodzaj == OperationType.Update))
                    {
                        if (MSG.Pytanie("Analiza ma status predefiniowanej oraz posiada domyślną konfigurację.\nZmiana definicji miar spowoduje skasowanie tej konfiguracji.\nCzy chcesz kontynuować?") == DialogResult.Yes)
                        {
                            if (treeWybraneMiary.Nodes.Count > 0)
                            {
                                CzyZmodyfikowanyPredef = true;
                                PrevMeas();
                            }
                        }
                    }
                    else
                    {
                        if (treeWybraneMiary.Nodes.Count > 0)
                        {
                            PrevMeas();
                        }
                    }
                    break;
            }
        }

        #endregion

        #region Eksport

        /// <summary>
        /// Only roots (ParentId 0) become rows, carrying the dimension id and custom name, in
        /// selection order. For example, with A, A1 and A2 selected this returns one row, for A.
        /// </summary>
        private SortableBindingList<ListDimWybrane> RetDimWybrane()
        {
            SortableBindingList<ListDimWybrane> _DimWybrane = new SortableBindingList<ListDimWybrane>();
            foreach (IDimDerived item in DimWybrane)
            {
                ListDimWybrane row = new ListDimWybrane();
                if (item.ParentId == 0)
                {
                    row.IdDefWymiar = item.IdDefWymiar;
                    row.NazwaWlasna = item.NazwaWlasna;
                    _DimWybrane.Add(row);
                }
            }
            return _DimWybrane;
        }

        /// <summary>
        /// Only non-root records become rows. For A with levels A1 and A2 this returns two rows,
        /// each with its own IdDefPoziom and the IdDefWymiar stored on the level record.
        /// </summary>
        private SortableBindingList<ListLevelWybrane> RetLevelWybrane()
        {
            SortableBindingList<ListLevelWybrane> _LevelWybrane = new SortableBindingList<ListLevelWybrane>();
            foreach (IDimDerived item in DimWybrane)
            {
                ListLevelWybrane row = new ListLevelWybrane();
                if (item.ParentId != 0)
                {
                    row.IdDefPoziom = item.IdDefPoziom;
                    row.NazwaWlasna = item.NazwaWlasna;
                    row.IdDefWymiar = item.IdDefWymiar;
                    _LevelWybrane.Add(row);
                }
            }
            return _LevelWybrane;
        }

        /// <summary>
        /// Every selected measure becomes a row whatever its tree level. Nazwa takes the Tag, and
        /// NazwaWlasna takes the name the user may have edited.
        /// </summary>
        private SortableBindingList<ListWybraneMiary> RetMeasWybrane()
        {
            SortableBindingList<ListWybraneMiary> _MeasWybrane = new SortableBindingList<ListWybraneMiary>();
            foreach (IMeasDerived item in MeasWybrane)
            {
                ListWybraneMiary row = new ListWybraneMiary();
                row.IdDefMiary = item.IdDefMiara;
                row.Nazwa = item.Tag;
                row.NazwaWlasna = item.NazwaWlasna;
                row.MiaraKPI = item.MiaraKPI;
                _MeasWybrane.Add(row);
            }
            return _MeasWybrane;
        }
        #endregion

        #region Double click - podwojne klikniscie
        
        // Measures
        private void treeWszystkieMiary_DoubleClick(object sender, EventArgs e)
        {
            // The mouse position is converted to tree coordinates and hit-tested, so a
            // double-click on empty space or a header does nothing. Insert mode skips the
            // node-count check the buttons make, since a hit node means the tree is not empty.
            TreeListHitInfo hti = (sender as TreeList).CalcHitInfo((sender as TreeList).PointToClient(MousePosition));
            if (hti.Node != null)
                switch (rodzaj)
                {
                    case OperationType.Insert:
                        NextMeas();
                        break;
                    default:
                    if (analiza.KodPredef != 0 && !CzyZmodyfikowanyPredef && (rodzaj == OperationType.Duplicate || rodzaj == OperationType.Update))
                    {
                        if (MSG.Pytanie("Analiza ma status predefiniowanej oraz posiada domyślną konfigurację.\nZmiana definicji miar spowoduje skasowanie tej konfiguracji.\nCzy chcesz kontynuować?") == DialogResult.Yes)
                        {
                            if (treeWszystkieMiary.Nodes.Count > 0)
                            {
                                CzyZmodyfikowanyPredef = true;
                                NextMeas();
                            }
                        }
                    }
                    else
                    {
                        if (treeWszystkieMiary.Nodes.Count > 0)
                        {
                            NextMeas();
                        }
                    }
                    break;
                }
        }

        private void treeWybraneMiary_DoubleClick(object sender, EventArgs e)
        {
            // Hit-tests the same way as the available-measures handler and then applies the same
            // confirmation rule before PrevMeas.
            TreeListHitInfo hti = (sender as TreeList).CalcHitInfo((sender as TreeList).PointToClient(MousePosition));
            if (hti.Node != null)
                switch (rodzaj)
                {
                    case OperationType.Insert:
                        PrevMeas();
                        break;
                    default:
                        if (analiza.KodPredef != 0 && !CzyZmodyfikowanyPredef && (rodzaj == OperationType.Duplicate || rodzaj == OperationType.Update))
                        {
                            if (MSG.Pytanie("Analiza ma status predefiniowanej oraz posiada domyślną konfigurację.\nZmiana definicji miar spowoduje skasowanie tej konfiguracji.\nCzy chcesz kontynuować?") == DialogResult.Yes)
                            {
                                if (treeWybraneMiary.Nodes.Count > 0)
                                {
                                    CzyZmodyfikowanyPredef = true;
                                    PrevMeas();
                                }
                            }
                        }
                        else
                        {
                            if (treeWybraneMiary.Nodes.Count > 0)
                            {
                                PrevMeas();
                            }
                        }
                        break;
                }
        }

        // Dimensions
        private void treeWszystkieWymiary_DoubleClick(object sender, EventArgs e)
        {
            // Hit-tests first, then follows the same rule as b_nextDim_Click, with NextDim called
            // directly in Insert mode.
            TreeListHitInfo hti = (sender as TreeList).CalcHitInfo((sender as TreeList).PointToClient(MousePosition));
            if (hti.Node != null)
                switch (rodzaj)
                {
                    case OperationType.Insert:
                        NextDim();
                        break;
                    default:

                        if (analiza.KodPredef != 0 && !CzyZmodyfikowanyPredef && (rodzaj == OperationType.Duplicate || rodzaj == OperationType.Update))
                        {
                            if (MSG.Pytanie("Analiza ma status predefiniowanej oraz posiada domyślną konfigurację.\nZmiana definicji wymiarów spowoduje skasowanie tej konfiguracji.\nCzy chcesz kontynuować?") == DialogResult.Yes)
                            {
                                if (treeWszystkieWymiary.Nodes.Count > 0)
                                {
                                    CzyZmodyfikowanyPredef = true;
                                    NextDim();
                                }
                            }
                        }
                        else
                        {
                            if (treeWszystkieWymiary.Nodes.Count > 0)
                            {
                                NextDim();
                            }
                        }
                    break;
                }
        }

        private void treeWybraneWymiary_DoubleClick(object sender, EventArgs e)
        {
            // Hit-tests first, then follows the same rule as b_prevDim_Click, with PrevDim called
            // directly in Insert mode.
            TreeListHitInfo hti = (sender as TreeList).CalcHitInfo((sender as TreeList).PointToClient(MousePosition));
            if (hti.Node != null)
                switch (rodzaj)
                {
                    case OperationType.Insert:
                        PrevDim();
                        break;
                    default:
                        if (analiza.KodPredef != 0 && !CzyZmodyfikowanyPredef && (rodzaj == OperationType.Duplicate || rodzaj == OperationType.Update))
                        {
                            if (MSG.Pytanie("Analiza ma status predefiniowanej oraz posiada domyślną konfigurację.\nZmiana definicji wymiarów spowoduje skasowanie tej konfiguracji.\nCzy chcesz kontynuować?") == DialogResult.Yes)
                            {
                                if (treeWybraneWymiary.Nodes.Count > 0)
                                {
                                    CzyZmodyfikowanyPredef = true;
                                    PrevDim();
                                }
                            }
                        }
                        else
                        {
                            if (treeWybraneWymiary.Nodes.Count > 0)
                            {
                                PrevDim();
                            }
                        }
                    break;
                }
        }
        #endregion

        #region Kontrolki

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SplitContainerControl splitMain;
        private DevExpress.XtraEditors.SplitContainerControl splitDimension;
        private DevExpress.XtraEditors.SplitContainerControl splitMeasures;
        private DevExpress.XtraTreeList.TreeList treeWszystkieWymiary;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraTreeList.TreeList treeWybraneWymiary;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraTreeList.TreeList treeWszystkieMiary;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraTreeList.TreeList treeWybraneMiary;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private System.Windows.Forms.ImageList imageList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.SimpleButton b_prevDim;
        private DevExpress.XtraEditors.SimpleButton b_nextDim;
        private DevExpress.XtraEditors.SimpleButton b_prevMeas;
        private DevExpress.XtraEditors.SimpleButton b_nextMeas;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.Utils.ImageCollection imageCollection;

        /// <summary>
        /// Disposes components, the container that owns imageList and imageCollection, before the
        /// base control disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. splitMain stacks dimensions above measures. Each inner split holds
        /// the available tree with the left-arrow button docked on its right edge, and the selected
        /// tree with the right-arrow button docked on its left edge, so both buttons sit between
        /// the two trees. The column FieldName values set here are replaced in ConfTreeList.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalizaDefinicjaControl));
            this.splitMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitDimension = new DevExpress.XtraEditors.SplitContainerControl();
            this.treeWszystkieWymiary = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.b_prevDim = new DevExpress.XtraEditors.SimpleButton();
            this.treeWybraneWymiary = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.b_nextDim = new DevExpress.XtraEditors.SimpleButton();
            this.splitMeasures = new DevExpress.XtraEditors.SplitContainerControl();
            this.treeWszystkieMiary = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.b_prevMeas = new DevExpress.XtraEditors.SimpleButton();
            this.treeWybraneMiary = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.b_nextMeas = new DevExpress.XtraEditors.SimpleButton();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitDimension)).BeginInit();
            this.splitDimension.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeWszystkieWymiary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeWybraneWymiary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitMeasures)).BeginInit();
            this.splitMeasures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeWszystkieMiary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeWybraneMiary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Horizontal = false;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Margin = new System.Windows.Forms.Padding(4);
            this.splitMain.Name = "splitMain";
            this.splitMain.Panel1.Controls.Add(this.splitDimension);
            this.splitMain.Panel1.Text = "Panel1";
            this.splitMain.Panel2.Controls.Add(this.splitMeasures);
            this.splitMain.Panel2.Text = "Panel2";
            this.splitMain.Size = new System.Drawing.Size(1145, 777);
            this.splitMain.SplitterPosition = 383;
            this.splitMain.TabIndex = 2;
            this.splitMain.Text = "splitContainerControl1";
            // 
            // splitDimension
            // 
            this.splitDimension.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitDimension.Location = new System.Drawing.Point(0, 0);
            this.splitDimension.Margin = new System.Windows.Forms.Padding(4);
            this.splitDimension.Name = "splitDimension";
            this.splitDimension.Panel1.Controls.Add(this.treeWszystkieWymiary);
            this.splitDimension.Panel1.Controls.Add(this.panelControl3);
            this.splitDimension.Panel1.Tag = "";
            this.splitDimension.Panel1.Text = "Panel1";
            this.splitDimension.Panel2.Controls.Add(this.treeWybraneWymiary);
            this.splitDimension.Panel2.Controls.Add(this.panelControl5);
            this.splitDimension.Panel2.Text = "Panel2";
            this.splitDimension.Size = new System.Drawing.Size(1145, 383);
            this.splitDimension.SplitterPosition = 568;
            this.splitDimension.TabIndex = 0;
            this.splitDimension.Text = "splitContainerControl1";
            // 
            // treeWszystkieWymiary
            // 
            this.treeWszystkieWymiary.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.treeWszystkieWymiary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeWszystkieWymiary.FixedLineWidth = 3;
            this.treeWszystkieWymiary.HorzScrollStep = 4;
            this.treeWszystkieWymiary.Location = new System.Drawing.Point(0, 0);
            this.treeWszystkieWymiary.Margin = new System.Windows.Forms.Padding(4);
            this.treeWszystkieWymiary.MinWidth = 27;
            this.treeWszystkieWymiary.Name = "treeWszystkieWymiary";
            this.treeWszystkieWymiary.Size = new System.Drawing.Size(527, 383);
            this.treeWszystkieWymiary.TabIndex = 1;
            this.treeWszystkieWymiary.TreeLevelWidth = 24;
            this.treeWszystkieWymiary.DoubleClick += new System.EventHandler(this.treeWszystkieWymiary_DoubleClick);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "Dostępne wymiary / poziomy";
            this.treeListColumn1.FieldName = "Dostępne wymiary / poziomy";
            this.treeListColumn1.MinWidth = 27;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 100;
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.b_prevDim);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl3.Location = new System.Drawing.Point(527, 0);
            this.panelControl3.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(41, 383);
            this.panelControl3.TabIndex = 0;
            // 
            // b_prevDim
            // 
            this.b_prevDim.AllowFocus = false;
            this.b_prevDim.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.b_prevDim.ImageOptions.Image = _16x16.left;
            this.b_prevDim.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.b_prevDim.Location = new System.Drawing.Point(9, 181);
            this.b_prevDim.Margin = new System.Windows.Forms.Padding(4);
            this.b_prevDim.Name = "b_prevDim";
            this.b_prevDim.Size = new System.Drawing.Size(21, 20);
            this.b_prevDim.TabIndex = 0;
            this.b_prevDim.Click += new System.EventHandler(this.b_prevDim_Click);
            // 
            // treeWybraneWymiary
            // 
            this.treeWybraneWymiary.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn2,
            this.treeListColumn5});
            this.treeWybraneWymiary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeWybraneWymiary.FixedLineWidth = 3;
            this.treeWybraneWymiary.HorzScrollStep = 4;
            this.treeWybraneWymiary.Location = new System.Drawing.Point(41, 0);
            this.treeWybraneWymiary.Margin = new System.Windows.Forms.Padding(4);
            this.treeWybraneWymiary.MinWidth = 27;
            this.treeWybraneWymiary.Name = "treeWybraneWymiary";
            this.treeWybraneWymiary.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2});
            this.treeWybraneWymiary.Size = new System.Drawing.Size(524, 383);
            this.treeWybraneWymiary.TabIndex = 1;
            this.treeWybraneWymiary.TreeLevelWidth = 24;
            this.treeWybraneWymiary.DoubleClick += new System.EventHandler(this.treeWybraneWymiary_DoubleClick);
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "Wybrane wymiary / poziomy";
            this.treeListColumn2.FieldName = "treeListColumn2";
            this.treeListColumn2.MinWidth = 27;
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 0;
            this.treeListColumn2.Width = 100;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Caption = "Nazwa własna";
            this.treeListColumn5.FieldName = "treeListColumn5";
            this.treeListColumn5.MinWidth = 27;
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 1;
            this.treeListColumn5.Width = 100;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AllowFocused = false;
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // panelControl5
            // 
            this.panelControl5.Controls.Add(this.b_nextDim);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl5.Location = new System.Drawing.Point(0, 0);
            this.panelControl5.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(41, 383);
            this.panelControl5.TabIndex = 0;
            // 
            // b_nextDim
            // 
            this.b_nextDim.AllowFocus = false;
            this.b_nextDim.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.b_nextDim.ImageOptions.Image = _16x16.Right;
            this.b_nextDim.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.b_nextDim.Location = new System.Drawing.Point(9, 181);
            this.b_nextDim.Margin = new System.Windows.Forms.Padding(4);
            this.b_nextDim.Name = "b_nextDim";
            this.b_nextDim.Size = new System.Drawing.Size(21, 20);
            this.b_nextDim.TabIndex = 0;
            this.b_nextDim.Click += new System.EventHandler(this.b_nextDim_Click);
            // 
            // splitMeasures
            // 
            this.splitMeasures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMeasures.Location = new System.Drawing.Point(0, 0);
            this.splitMeasures.Margin = new System.Windows.Forms.Padding(4);
            this.splitMeasures.Name = "splitMeasures";
            this.splitMeasures.Panel1.Controls.Add(this.treeWszystkieMiary);
            this.splitMeasures.Panel1.Controls.Add(this.panelControl4);
            this.splitMeasures.Panel1.Text = "Panel1";
            this.splitMeasures.Panel2.Controls.Add(this.treeWybraneMiary);
            this.splitMeasures.Panel2.Controls.Add(this.panelControl6);
            this.splitMeasures.Panel2.Text = "Panel2";
            this.splitMeasures.Size = new System.Drawing.Size(1145, 382);
            this.splitMeasures.SplitterPosition = 568;
            this.splitMeasures.TabIndex = 0;
            this.splitMeasures.Text = "splitContainerControl1";
            // 
            // treeWszystkieMiary
            // 
            this.treeWszystkieMiary.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn3});
            this.treeWszystkieMiary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeWszystkieMiary.FixedLineWidth = 3;
            this.treeWszystkieMiary.HorzScrollStep = 4;
            this.treeWszystkieMiary.Location = new System.Drawing.Point(0, 0);
            this.treeWszystkieMiary.Margin = new System.Windows.Forms.Padding(4);
            this.treeWszystkieMiary.MinWidth = 27;
            this.treeWszystkieMiary.Name = "treeWszystkieMiary";
            this.treeWszystkieMiary.Size = new System.Drawing.Size(527, 382);
            this.treeWszystkieMiary.TabIndex = 1;
            this.treeWszystkieMiary.TreeLevelWidth = 24;
            this.treeWszystkieMiary.DoubleClick += new System.EventHandler(this.treeWszystkieMiary_DoubleClick);
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "Dostępne miary";
            this.treeListColumn3.FieldName = "treeListColumn3";
            this.treeListColumn3.MinWidth = 27;
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 0;
            this.treeListColumn3.Width = 100;
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.b_prevMeas);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl4.Location = new System.Drawing.Point(527, 0);
            this.panelControl4.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(41, 382);
            this.panelControl4.TabIndex = 0;
            // 
            // b_prevMeas
            // 
            this.b_prevMeas.AllowFocus = false;
            this.b_prevMeas.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.b_prevMeas.ImageOptions.Image = _16x16.left;
            this.b_prevMeas.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.b_prevMeas.Location = new System.Drawing.Point(9, 185);
            this.b_prevMeas.Margin = new System.Windows.Forms.Padding(4);
            this.b_prevMeas.Name = "b_prevMeas";
            this.b_prevMeas.Size = new System.Drawing.Size(21, 20);
            this.b_prevMeas.TabIndex = 1;
            this.b_prevMeas.Click += new System.EventHandler(this.b_prevMeas_Click);
            // 
            // treeWybraneMiary
            // 
            this.treeWybraneMiary.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn4,
            this.treeListColumn7});
            this.treeWybraneMiary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeWybraneMiary.FixedLineWidth = 3;
            this.treeWybraneMiary.HorzScrollStep = 4;
            this.treeWybraneMiary.Location = new System.Drawing.Point(41, 0);
            this.treeWybraneMiary.Margin = new System.Windows.Forms.Padding(4);
            this.treeWybraneMiary.MinWidth = 27;
            this.treeWybraneMiary.Name = "treeWybraneMiary";
            this.treeWybraneMiary.Size = new System.Drawing.Size(524, 382);
            this.treeWybraneMiary.TabIndex = 1;
            this.treeWybraneMiary.TreeLevelWidth = 24;
            this.treeWybraneMiary.DoubleClick += new System.EventHandler(this.treeWybraneMiary_DoubleClick);
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Caption = "Wybrane miary";
            this.treeListColumn4.FieldName = "treeListColumn4";
            this.treeListColumn4.MinWidth = 27;
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 0;
            this.treeListColumn4.Width = 100;
            // 
            // treeListColumn7
            // 
            this.treeListColumn7.Caption = "Nazwa własna";
            this.treeListColumn7.FieldName = "treeListColumn7";
            this.treeListColumn7.MinWidth = 27;
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.Visible = true;
            this.treeListColumn7.VisibleIndex = 1;
            this.treeListColumn7.Width = 100;
            // 
            // panelControl6
            // 
            this.panelControl6.Controls.Add(this.b_nextMeas);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl6.Location = new System.Drawing.Point(0, 0);
            this.panelControl6.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(41, 382);
            this.panelControl6.TabIndex = 0;
            // 
            // b_nextMeas
            // 
            this.b_nextMeas.AllowFocus = false;
            this.b_nextMeas.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.b_nextMeas.ImageOptions.Image = _16x16.Right;
            this.b_nextMeas.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.b_nextMeas.Location = new System.Drawing.Point(9, 185);
            this.b_nextMeas.Margin = new System.Windows.Forms.Padding(4);
            this.b_nextMeas.Name = "b_nextMeas";
            this.b_nextMeas.Size = new System.Drawing.Size(21, 20);
            this.b_nextMeas.TabIndex = 1;
            this.b_nextMeas.Click += new System.EventHandler(this.b_nextMeas_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "asort.png");
            this.imageList.Images.SetKeyName(1, "nazw_art.png");
            this.imageList.Images.SetKeyName(2, "pomiary.png");
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.Caption = "Nazwa własna";
            this.treeListColumn6.FieldName = "treeListColumn5";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 1;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            // 
            // AnalizaDefinicjaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitMain);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "AzAnaliza";
            this.Size = new System.Drawing.Size(1145, 777);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDimension)).EndInit();
            this.splitDimension.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeWszystkieWymiary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeWybraneWymiary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMeasures)).EndInit();
            this.splitMeasures.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeWszystkieMiary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeWybraneMiary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
