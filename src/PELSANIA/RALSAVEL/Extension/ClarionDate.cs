using System;

namespace PELSANIA.RALSAVEL.Extension
{
    /// <summary>
    /// Daty w zapisie Clarion (liczba dni od 28.12.1800, dzień 0), w którym baza trzyma daty.
    /// </summary>
    public static class DateTimeEx
    {
        internal static readonly DateTime ClarionZero = new DateTime(1800, 12, 28);

        public static int Clarion(this DateTime data)
        {
            return (int)(data.Date - ClarionZero).TotalDays;
        }
    }

    public static class IntEx
    {
        public static DateTime ClarionDateToDatetime(this int dzien)
        {
            return DateTimeEx.ClarionZero.AddDays(dzien);
        }
    }
}
