/*
 * Checks that logging in under a restricted licence fails: the simple login returns false on the
 * UI thread, a message whose caption starts with Logowanie is closed, and the licence state reads
 * Ograniczona.
 */
using PELSANIA.RALSAVEL.Administrator;
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using Xunit;

namespace PELSANIA.RALSAVEL.ANALIZY.Tests
{
    public class LogowanieTests
    {
        [Fact]
        public void Logowanie_LicencjaOgraniczona_AnulujeLogowanieZKomunikatem()
        {
            Wspolne.Zaloguj();
            var komunikat = Wspolne.ZamknijOkno("W aktywności ograniczonej nie możesz pracować z aplikacją!");

            bool zalogowany = Wspolne.Wykonaj(() => WaproAdmin.LoginSimple());

            Assert.False(zalogowany);
            Assert.StartsWith("Logowanie", komunikat());
            Assert.Equal(WaproAdmin.LicenseState.Ograniczona, Data.WaproAdmin.Licencja.State);
        }
    }
}
