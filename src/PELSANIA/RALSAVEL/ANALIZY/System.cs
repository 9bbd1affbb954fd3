using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraPivotGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// None marks a form that is neither the main window nor an analysis view.
    /// </summary>
    public enum FormType
    {
        None,
        Main,
        Pivot,
        Grid
    }

    /// <summary>
    /// Values are explicit and 4 is skipped, so the numbers must not be renumbered if they are
    /// persisted or compared as integers.
    /// </summary>
    public enum GrupaAnaliz
    {
        /// <summary>
        /// Sprzedaży
        /// </summary>
        Sprzedazy = 1,
        /// <summary>
        /// Obrotów Magazynowych
        /// </summary>
        ObrotowMag = 2,
        /// <summary>
        /// Miejsc Powstawania Kosztów
        /// </summary>
        MPK = 3,
        /// <summary>
        /// Zamówień
        /// </summary>
        Zamowien = 5,
        /// <summary>
        /// Zapisów na Kontach
        /// </summary>
        ZapisowNaKontach = 6,
        /// <summary>
        /// Rozrachunków
        /// </summary>
        Rozrachunkow = 7,        
        /// <summary>
        /// Rozrachunków (Fakir)
        /// </summary>
        RozrachunkowFakir = 8,
        /// <summary>
        /// Zakupu
        /// </summary>
        Zakupu = 9,
        /// <summary>
        /// Aukcje
        /// </summary>
        Aukcje = 10,
        /// <summary>
        /// Zleceń Serwisowych
        /// </summary>
        ZlecenSerwisowych = 11,
        /// <summary>
        /// Ofert
        /// </summary>
        Ofert = 12
    };

    /// <summary>
    /// Lets callers tell the main form and the analysis views apart without casting to concrete
    /// types.
    /// </summary>
    public interface IFormType
    {
        FormType Type { get; }
    }

    /// <summary>
    /// Contract shared by the pivot and grid analysis views for export, printing, per-user settings
    /// and dock layout.
    /// </summary>
    public interface IAnalysisFormType : IFormType
    {
        /// <summary>
        /// The saved analysis definition this view was opened for.
        /// </summary>
        BI_UZYTK_ANALIZA Analiza { get; }
        ChartControl ChartControl { get; }
        /// <summary>
        /// Export to file (pdf/excel/html/rtf)
        /// </summary>
        void ExportTo(string title, string filter, string exportFormat, PrintConfiguration printConfiguration);
        /// <summary>
        /// Print dialog 
        /// </summary>
        void PrintDlg(PrintConfiguration printConfiguration);
        /// <summary>
        /// Print preview dialog 
        /// </summary>
        void ShowPreviewDlg(PrintConfiguration printConfiguration);
        /// <summary>
        /// Zapisanie konfiguracji użytkownika na podstawie jego ID.
        /// </summary>
        void SaveUserConfiguration(BI_UZYTKOWNIK user);
        /// <summary>
        /// Zapisanie konfiguracji dla dostępu do poszczególnych analiz dla użytkowników.
        /// </summary>
        void SaveUsersConfiguration(IList<ListUserDostep> listUserDostep);
        /// <summary>
        /// Wczytywanie konfiguracji użytkownika, który jest zalogowany do programu.
        /// </summary>
        void LoadCurrentLogInUserConfiguration();
        /// <summary>
        /// Zapisuje aktualne parametry dokującego menadżera dla danej analizy.
        /// </summary>
        void SaveDockManagerLayout();
        /// <summary>
        /// Wczytuje parametry dokującego menadżera dla danej analizy.
        /// </summary>
        void LoadDockManagerLayout();
        /// <summary>
        /// Wczytuje domyślne parametry dokującego menadżera dla danej analizy.
        /// </summary>
        void LoadDefaultDockManagerLayout();
    };

    /// <summary>
    /// Adds direct access to the pivot grid for views built on XtraPivotGrid.
    /// </summary>
    public interface IPivotAnalysisFormType : IAnalysisFormType
    {
        PivotGridControl PivotGridControl { get; }
        
    };


    /// <summary>
    /// Distinguishes adding a new record, editing one, and creating a copy of an existing one.
    /// </summary>
    public enum OperationType
    {
        Insert,
        Update,
        Duplicate
    };  

    /// <summary>
    /// Display names for the editor come from the PropertyNamesRes resources through ResFinder, so
    /// a renamed member needs a matching resource entry.
    /// </summary>
    [TypeConverter(typeof(DevExpress.Utils.Design.EnumTypeConverter)), DevExpress.Utils.Design.ResourceFinder(typeof(ResFinder), "PropertyNamesRes")]
    public enum FormatConditionEnumEx
    {
        /// <summary>
        /// Żaden is the first member, so it is the default value and means no condition.
        /// </summary>
        Żaden,
        Równy,
        Różny,
        Pomiędzy,
        Nie_pomiędzy,
        Mniejszy,
        Większy,
        Większy_lub_równy,
        Mniejszy_lub_równy
    }

    /// <summary>
    /// Użycie - Po wybraniu rodzaju pola ukazuje się kolumna UZYCIE, która określa do czego dane pole będziemy wykorzystywali w analizie.
    /// </summary>
    public enum Uzycie
    {
        /// <summary>
        /// Values are explicit and have gaps (4, 16–19, 21–29, 32–39), so new members need unused
        /// numbers and existing ones must keep theirs.
        /// </summary>
        Firma = 1,
        DataWystawienia = 2,
        Magazyn = 3,
        DataWydania = 5,
        DataWystawienieObrotMag = 6,
        DataWystawieniaZam = 7,
        DataWystawieniaRozrachZakup = 8,
        DataPlatnosciRozrach = 9,
        LataObrotowe = 10,
        ZespolyKont = 11,
        TypKonta = 12,
        DataKsiegowania = 13,
        DataOkresu = 14,
        DataDokRozrachFakir = 15,
        DataOtrzymania = 20,        
        DataOferty = 30,
        WaznoscOferty = 31,
        DataZlecenia = 40
    }
}
