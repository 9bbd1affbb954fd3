// Stand-in for the vendor's native licence library, which reads the product licence: it always answers a limited licence (Ograniczona), so the login is refused.
namespace LicencjaProduktu
{
    public static class CzytnikLicencji
    {
        // Licence data as "Klucz=wartość" pairs separated by ';'.
        public static string OdczytajLicencje()
        {
            return "Stan=Ograniczona;Wariant=0;Nip=";
        }
    }
}
