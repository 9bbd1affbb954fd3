using System.Collections.Generic;

namespace PELSANIA.RALSAVEL.ANALIZY.Control.CustomAnalysis
{
    public partial class SaldoMagazynu : Administrator.IWaproXPDatabaseConnectable
    {
        /// <summary>
        /// Zapisuje bieżący układ siatki i wykresu każdemu wybranemu użytkownikowi (Dostep), tak jak
        /// SaveUserConfiguration zapisuje go zalogowanemu.
        /// </summary>
        public void SaveUsersConfiguration(IList<ListUserDostep> listUserDostep)
        {
            foreach (ListUserDostep lud in listUserDostep)
            {
                if (lud.Dostep)
                    SaveUserConfiguration(new BI_UZYTKOWNIK { ID_UZYTKOWNIKA = lud.IdUzytkownika, IDENTYFIKATOR = lud.Identyfikator });
            }
        }
    }
}
