// Part of the SQL Server stand-in: the database's procedures (pr_bi_*) and functions (fn_*), each
// doing its work on the tables in the plainest form. Bodies are SQLite SQL; @1, @2 ... in a
// function body stand for its arguments.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SqlServer
{
    class Proc
    {
        public string Signature;
        public Func<Session, Dictionary<string, object>, int> Body;
    }

    static class Procedures
    {
        public static readonly Dictionary<string, (bool Table, string Sql)> Functions = new Dictionary<string, (bool, string)>(StringComparer.OrdinalIgnoreCase)
        {
            ["fn_RetGrupyAnalizTreeList"] = (true, @"WITH r AS (SELECT g.ID_DEF_GRUPA_ANALIZ AS G, g.NAZWA, g.OPIS, g.CZY_WIDOK AS W,
                  IFNULL(u.DODAJ, 0) AS D, IFNULL(u.USUN, 0) AS U, IFNULL(u.EDYCJA, 0) AS E
                FROM ANAL_DEF_GRUPA_ANALIZ g LEFT JOIN ANAL_UPRAWNIENIA_GRUPY u ON u.ID_DEF_GRUPA_ANALIZ = g.ID_DEF_GRUPA_ANALIZ AND u.ID_UZYTKOWNIKA = @1
                WHERE g.ID_DEF_GRUPA_ANALIZ <> 0)
              SELECT 1 AS Id, 'Analizy' AS Tag, 'Analizy' AS Title, 0 AS ParentId, 0 AS IdDefGrupy, 1 AS Main,
                IFNULL(MIN(D), 0) AS Dodaj, IFNULL(MIN(U), 0) AS Usun, IFNULL(MIN(E), 0) AS Edycja FROM r
              UNION ALL SELECT 2, 'Analizy Olap', 'Analizy Olap', 1, -1, 2, IFNULL(MIN(D), 0), IFNULL(MIN(U), 0), IFNULL(MIN(E), 0) FROM r WHERE W = 0
              UNION ALL SELECT 3, 'Widoki analityczne', 'Widoki analityczne', 1, -2, 3, IFNULL(MIN(D), 0), IFNULL(MIN(U), 0), IFNULL(MIN(E), 0) FROM r WHERE W = 1
              UNION ALL SELECT 100 + G, NAZWA, OPIS, CASE W WHEN 1 THEN 3 ELSE 2 END, G, 0, D, U, E FROM r
              ORDER BY 1"),
            ["fn_RetUpr"] = (true, @"SELECT a.ID_UZYTK_ANALIZA AS IdUzytkAnalizy, a.ID_DEF_GRUPA_ANALIZ AS IdDefGrupyAnaliz, IFNULL(a.CZY_WIDOK, 0) AS CzyWidok,
                a.NAZWA AS Nazwa, CASE WHEN EXISTS (SELECT 1 FROM ANAL_UPRAWNIENIA_ANALIZA p WHERE p.ID_UZYTK_ANALIZA = a.ID_UZYTK_ANALIZA
                  AND p.ID_UZYTKOWNIKA = @1) THEN 'Dostęp' ELSE 'Brak dostępu' END AS Dostep
              FROM ANAL_UZYTK_ANALIZA a
              WHERE @2 = 0 OR (@2 = -1 AND IFNULL(a.CZY_WIDOK, 0) = 0) OR (@2 = -2 AND IFNULL(a.CZY_WIDOK, 0) = 1) OR a.ID_DEF_GRUPA_ANALIZ = @2"),
            ["fn_RetAllDimLevelTree"] = (true, @"SELECT w.ID_DEF_WYMIAR AS Id, w.NAZWA AS Tag, w.NAZWA AS Title, 0 AS ParentId, w.ID_DEF_WYMIAR AS IdDefWymiar, 0 AS IdDefPoziom
              FROM ANAL_DEF_WYMIAR w WHERE w.ID_DEF_GRUPA_ANALIZ = @1 AND EXISTS (SELECT 1 FROM ANAL_DEF_POZIOM p WHERE p.ID_DEF_WYMIAR = w.ID_DEF_WYMIAR
                AND NOT (@3 = 1 AND p.ID_DEF_POZIOM IN (SELECT ID_DEF_POZIOM FROM ANAL_UZYTK_POZIOM WHERE ID_UZYTK_ANALIZA = @2)))
              UNION ALL SELECT 1000 + p.ID_DEF_POZIOM, p.NAZWA, p.NAZWA, p.ID_DEF_WYMIAR, p.ID_DEF_WYMIAR, p.ID_DEF_POZIOM
              FROM ANAL_DEF_POZIOM p JOIN ANAL_DEF_WYMIAR w ON w.ID_DEF_WYMIAR = p.ID_DEF_WYMIAR
              WHERE w.ID_DEF_GRUPA_ANALIZ = @1 AND NOT (@3 = 1 AND p.ID_DEF_POZIOM IN (SELECT ID_DEF_POZIOM FROM ANAL_UZYTK_POZIOM WHERE ID_UZYTK_ANALIZA = @2))
              ORDER BY 5, 6"),
            ["fn_RetSelectDimLevelTree"] = (true, @"SELECT w.ID_DEF_WYMIAR AS Id, w.NAZWA AS Tag, w.NAZWA AS Title, 0 AS ParentId, w.ID_DEF_WYMIAR AS IdDefWymiar,
                0 AS IdDefPoziom, IFNULL(u.NAZWA_WLASNA, w.NAZWA) AS NazwaWlasna
              FROM ANAL_UZYTK_WYMIAR u JOIN ANAL_DEF_WYMIAR w ON w.ID_DEF_WYMIAR = u.ID_DEF_WYMIAR WHERE u.ID_UZYTK_ANALIZA = @2
              UNION ALL SELECT 1000 + p.ID_DEF_POZIOM, p.NAZWA, p.NAZWA, p.ID_DEF_WYMIAR, p.ID_DEF_WYMIAR, p.ID_DEF_POZIOM, IFNULL(u.NAZWA_WLASNA, p.NAZWA)
              FROM ANAL_UZYTK_POZIOM u JOIN ANAL_DEF_POZIOM p ON p.ID_DEF_POZIOM = u.ID_DEF_POZIOM WHERE u.ID_UZYTK_ANALIZA = @2
              ORDER BY 5, 6"),
            ["fn_RetAllMeasuresTree"] = (true, @"SELECT m.ID_DEF_MIARA AS Id, m.NAZWA AS Tag, m.NAZWA AS Title, 0 AS ParentId, m.ID_DEF_MIARA AS IdDefMiara, 0 AS MiaraKPI
              FROM ANAL_DEF_MIARA m WHERE m.ID_DEF_GRUPA_ANALIZ = @1 AND (m.WARIANT IS NULL OR m.WARIANT = @4)
                AND NOT (@3 = 1 AND m.ID_DEF_MIARA IN (SELECT ID_DEF_MIARA FROM ANAL_UZYTK_MIARA_ANALIZY WHERE ID_UZYTK_ANALIZA = @2 AND IFNULL(MIARA_KPI, 0) = 0))
              ORDER BY m.ID_DEF_MIARA"),
            ["fn_RetSelectMeasuresTree"] = (true, @"SELECT CASE WHEN IFNULL(u.MIARA_KPI, 0) = 1 THEN 10000 + u.ID_DEF_MIARA ELSE u.ID_DEF_MIARA END AS Id,
                IFNULL(m.NAZWA, k.NAZWA) AS Tag, IFNULL(m.NAZWA, k.NAZWA) AS Title, 0 AS ParentId, u.ID_DEF_MIARA AS IdDefMiara,
                IFNULL(u.NAZWA_WLASNA, IFNULL(m.NAZWA, k.NAZWA)) AS NazwaWlasna, IFNULL(u.MIARA_KPI, 0) AS MiaraKPI
              FROM ANAL_UZYTK_MIARA_ANALIZY u
              LEFT JOIN ANAL_DEF_MIARA m ON m.ID_DEF_MIARA = u.ID_DEF_MIARA AND IFNULL(u.MIARA_KPI, 0) = 0
              LEFT JOIN ANAL_UZYTK_KPI k ON k.ID_UZYTK_KPI = u.ID_DEF_MIARA AND u.MIARA_KPI = 1
              WHERE u.ID_UZYTK_ANALIZA = @2 AND (m.WARIANT IS NULL OR m.WARIANT = @3)
              ORDER BY u.ID_UZYTK_MIARA"),
            ["fn_RetZaleznoscMiary"] = (true, @"SELECT m.ID_DEF_MIARA AS Id, m.NAZWA AS Tag, m.NAZWA AS Title, 0 AS ParentId, m.ID_DEF_MIARA AS IdDefMiara, m.NAZWA AS NazwaWlasna
              FROM ANAL_DEF_MIARA_ZALEZNOSC z JOIN ANAL_DEF_MIARA m ON m.ID_DEF_MIARA = CASE WHEN @3 = 0 THEN z.ID_DEF_MIARA ELSE z.ID_DEF_MIARA_NADRZEDNA END
              WHERE m.ID_DEF_GRUPA_ANALIZ = @1 AND @2 = CASE WHEN @3 = 0 THEN z.ID_DEF_MIARA_NADRZEDNA ELSE z.ID_DEF_MIARA END"),
            ["fn_bi_SprPowiazanieMiaryNazwa"] = (false, @"SELECT IFNULL(group_concat(m.NAZWA, ', '), '') FROM ANAL_DEF_MIARA_ZALEZNOSC z
              JOIN ANAL_DEF_MIARA m ON m.ID_DEF_MIARA = CASE WHEN @2 = 1 THEN z.ID_DEF_MIARA_NADRZEDNA ELSE z.ID_DEF_MIARA END
              WHERE IFNULL(@3, 0) = 0 AND CASE WHEN @2 = 1 THEN z.ID_DEF_MIARA ELSE z.ID_DEF_MIARA_NADRZEDNA END = @1"),
            ["fn_bi_PobierzeUprGrupy"] = (false, @"SELECT IFNULL(MAX(CASE @3 WHEN 'D' THEN DODAJ WHEN 'U' THEN USUN WHEN 'E' THEN EDYCJA END), 0)
              FROM ANAL_UPRAWNIENIA_GRUPY WHERE ID_UZYTKOWNIKA = @1 AND ID_DEF_GRUPA_ANALIZ = @2"),
            ["fn_bi_GetKpiCaption"] = (false, @"SELECT IFNULL((SELECT IFNULL(k.OPIS, k.NAZWA) FROM ANAL_UZYTK_KPI k WHERE instr(@1, k.NAZWA) > 0 LIMIT 1), @1)"),
        };

        static Proc P(string signature, Func<Session, Dictionary<string, object>, int> body) => new Proc { Signature = signature, Body = body };

        public static readonly Dictionary<string, Proc> Procs = new Dictionary<string, Proc>(StringComparer.OrdinalIgnoreCase)
        {
            ["pr_bi_GenXmla"] = P("@IdAnalizy int, @IdUzytkownika int, @kontekst int, @xmla xml OUTPUT", (s, p) =>
            {
                p["xmla"] = Xmla.Build(s, p);
                return 0;
            }),
            ["pr_bi_OdczytKonfiguracjiAnalizy"] = P("@IdUzytkownika int, @IdUzytkAnaliza int, @konf varchar(max) OUTPUT, @konfWykres varchar(max) OUTPUT", (s, p) =>
            {
                var r = s.Rows(@"SELECT KONFIGURACJA, KONFIGURACJA_WYKRES FROM ANAL_KONFIGURACJA_ANALIZY WHERE ID_UZYTK_ANALIZA = @IdUzytkAnaliza
                    AND ID_UZYTKOWNIKA IN (@IdUzytkownika, 0) ORDER BY ID_UZYTKOWNIKA = @IdUzytkownika DESC LIMIT 1", p);
                if (r.Count == 0) return 0;
                p["konf"] = r[0][0];
                p["konfWykres"] = r[0][1];
                return 1;
            }),
            ["pr_bi_ZapiszKonfiguracjeAnalizy"] = P("@IdUzytkownika int, @IdUzytkAnaliza int, @konf varchar(max), @konfWykres varchar(max)", (s, p) =>
            {
                s.Run("DELETE FROM ANAL_KONFIGURACJA_ANALIZY WHERE ID_UZYTKOWNIKA = @IdUzytkownika AND ID_UZYTK_ANALIZA = @IdUzytkAnaliza", p);
                s.Run("INSERT INTO ANAL_KONFIGURACJA_ANALIZY VALUES (@IdUzytkownika, @IdUzytkAnaliza, @konf, @konfWykres)", p);
                return 1;
            }),
            ["pr_bi_OdczytKonfiguracjiOkien"] = P("@IdUzytkownika int, @konf xml OUTPUT", (s, p) =>
            {
                var r = s.Rows("SELECT KONFIGURACJA FROM ANAL_KONFIGURACJA_OKIEN WHERE ID_UZYTKOWNIKA = @IdUzytkownika", p);
                if (r.Count == 0) return 0;
                p["konf"] = r[0][0];
                return 1;
            }),
            ["pr_bi_ZapiszKonfiguracjeOkien"] = P("@IdUzytkownika int, @konf xml", (s, p) =>
            {
                s.Run("INSERT OR REPLACE INTO ANAL_KONFIGURACJA_OKIEN VALUES (@IdUzytkownika, @konf)", p);
                return 1;
            }),
            ["pr_bi_PobierzNazweWidoku"] = P("@id_uzytk_analiza int, @nazwa_bazy varchar(128), @kontekst int, @string_widok varchar(max) OUTPUT", (s, p) =>
            {
                var r = s.Rows("SELECT NAZWA_WIDOKU, WARUNEK FROM ANAL_WIDOK_ANALITYCZNY WHERE ID_UZYTK_ANALIZA = @id_uzytk_analiza", p);
                if (r.Count == 0) throw new SqlError(50000, "Analiza " + p["id_uzytk_analiza"] + " nie ma widoku analitycznego.");
                p["string_widok"] = "SELECT * FROM [dbo].[" + r[0][0] + "]" + (string.IsNullOrWhiteSpace(r[0][1] as string) ? "" : " WHERE " + r[0][1]);
                return 0;
            }),
            ["pr_bi_PobierzWymaganeParametryWidokGrid"] = P("@id_uzytk_analiza int, @kontekst int, @zapytanie varchar(max) OUTPUT, @nazwaWidoku varchar(255) OUTPUT, @kolumnaKlucz varchar(255) OUTPUT, @where varchar(max) OUTPUT", (s, p) =>
            {
                var r = s.Rows("SELECT ID_WIDOKU, NAZWA_WIDOKU, WARUNEK, KOLUMNA_KLUCZ FROM ANAL_WIDOK_ANALITYCZNY WHERE ID_UZYTK_ANALIZA = @id_uzytk_analiza", p);
                if (r.Count == 0) throw new SqlError(50000, "Analiza " + p["id_uzytk_analiza"] + " nie ma widoku analitycznego.");
                var cols = s.Rows("SELECT NAZWA_KOLUMNY, KLUCZ FROM ANAL_KOLUMNY_WIDOKU_ANALITYCZNEGO WHERE ID_WIDOKU = @w AND DOSTEP = 1 ORDER BY ID",
                    new Dictionary<string, object> { ["w"] = r[0][0] });
                string key = r[0][3] as string ?? cols.Where(c => Convert.ToInt64(c[1] ?? 0L) == 1).Select(c => (string)c[0]).FirstOrDefault();
                p["zapytanie"] = "SELECT " + (cols.Count == 0 ? "*" : string.Join(", ", cols.Select(c => "[" + c[0] + "]"))) + " FROM [dbo].[" + r[0][1] + "]";
                p["nazwaWidoku"] = r[0][1];
                p["kolumnaKlucz"] = key ?? "";
                p["where"] = r[0][2] ?? "";
                return 0;
            }),
            ["pr_bi_PowielAnalize"] = P("@IdAnalizy int, @IdUzytkownika int", (s, p) =>
            {
                if (s.Rows("SELECT 1 FROM ANAL_UZYTK_ANALIZA WHERE ID_UZYTK_ANALIZA = @IdAnalizy", p).Count == 0)
                    throw new SqlError(50000, "Analiza " + p["IdAnalizy"] + " nie istnieje.");
                p["n"] = s.Scalar("SELECT IFNULL(MAX(ID_UZYTK_ANALIZA), 0) + 1 FROM ANAL_UZYTK_ANALIZA", null);
                s.Run(@"INSERT INTO ANAL_UZYTK_ANALIZA SELECT @n, ID_DEF_GRUPA_ANALIZ, NAZWA || ' - kopia', OPIS, tsql_getdate(), 0, 0, '', 0,
                    @IdUzytkownika, 0, 0, CZY_WIDOK FROM ANAL_UZYTK_ANALIZA WHERE ID_UZYTK_ANALIZA = @IdAnalizy", p);
                s.Run(@"INSERT INTO ANAL_UZYTK_WYMIAR SELECT (SELECT IFNULL(MAX(ID_UZYTK_WYMIAR), 0) FROM ANAL_UZYTK_WYMIAR) + row_number() OVER (ORDER BY ID_UZYTK_WYMIAR),
                    @n, ID_DEF_WYMIAR, NAZWA_WLASNA FROM ANAL_UZYTK_WYMIAR WHERE ID_UZYTK_ANALIZA = @IdAnalizy", p);
                s.Run(@"INSERT INTO ANAL_UZYTK_POZIOM SELECT (SELECT IFNULL(MAX(ID_UZYTK_POZIOM), 0) FROM ANAL_UZYTK_POZIOM) + row_number() OVER (ORDER BY ID_UZYTK_POZIOM),
                    @n, ID_DEF_WYMIAR, ID_DEF_POZIOM, NAZWA_WLASNA FROM ANAL_UZYTK_POZIOM WHERE ID_UZYTK_ANALIZA = @IdAnalizy", p);
                s.Run(@"INSERT INTO ANAL_UZYTK_MIARA_ANALIZY SELECT (SELECT IFNULL(MAX(ID_UZYTK_MIARA), 0) FROM ANAL_UZYTK_MIARA_ANALIZY) + row_number() OVER (ORDER BY ID_UZYTK_MIARA),
                    @n, ID_DEF_MIARA, NAZWA_WLASNA, MIARA_KPI FROM ANAL_UZYTK_MIARA_ANALIZY WHERE ID_UZYTK_ANALIZA = @IdAnalizy", p);
                s.Run(@"INSERT INTO ANAL_UZYTK_KPI SELECT (SELECT IFNULL(MAX(ID_UZYTK_KPI), 0) FROM ANAL_UZYTK_KPI) + row_number() OVER (ORDER BY ID_UZYTK_KPI),
                    @n, NAZWA, OPIS, WARTOSC, CEL, STATUS, TREND FROM ANAL_UZYTK_KPI WHERE ID_UZYTK_ANALIZA = @IdAnalizy", p);
                s.Run(@"INSERT INTO ANAL_WIDOK_ANALITYCZNY SELECT (SELECT IFNULL(MAX(ID_WIDOKU), 0) + 1 FROM ANAL_WIDOK_ANALITYCZNY), @n, NAZWA_WIDOKU, WARUNEK,
                    TYP_GRUPY, CZY_FILTR, KOLUMNA_KLUCZ FROM ANAL_WIDOK_ANALITYCZNY WHERE ID_UZYTK_ANALIZA = @IdAnalizy", p);
                s.Run(@"INSERT INTO ANAL_KOLUMNY_WIDOKU_ANALITYCZNEGO SELECT (SELECT IFNULL(MAX(ID), 0) FROM ANAL_KOLUMNY_WIDOKU_ANALITYCZNEGO) + row_number() OVER (ORDER BY k.ID),
                    (SELECT ID_WIDOKU FROM ANAL_WIDOK_ANALITYCZNY WHERE ID_UZYTK_ANALIZA = @n), k.NAZWA_KOLUMNY, k.DOSTEP, k.KLUCZ, k.TYP_PODSUMOWANIA
                    FROM ANAL_KOLUMNY_WIDOKU_ANALITYCZNEGO k JOIN ANAL_WIDOK_ANALITYCZNY w ON w.ID_WIDOKU = k.ID_WIDOKU WHERE w.ID_UZYTK_ANALIZA = @IdAnalizy", p);
                s.Run(@"INSERT INTO ANAL_UPRAWNIENIA_ANALIZA SELECT ID_DEF_GRUPA_ANALIZ, @n, @IdUzytkownika FROM ANAL_UZYTK_ANALIZA WHERE ID_UZYTK_ANALIZA = @n", p);
                s.SendQuery("SELECT @n AS ID_UZYTK_ANALIZA", p, new[] { "int" });
                return 0;
            }),
            ["pr_bi_udostepnij_raport"] = P("@idAnalizy int, @idFirmy int, @kontekst varchar(100), @prgKod tinyint, @czyFiltr tinyint", (s, p) =>
            {
                long n = s.Run(@"UPDATE BI_INTER_RAPORT SET KONTEKST = @kontekst, CZY_FILTR = @czyFiltr
                    WHERE ID_UZYTK_ANALIZA = @idAnalizy AND PRGKOD = @prgKod AND ID_FIRMY = @idFirmy", p);
                if (n == 0)
                    s.Run(@"INSERT INTO BI_INTER_RAPORT SELECT IFNULL(MAX(ID_RAPORTU), 0) + 1, @idAnalizy, @prgKod, @idFirmy, @kontekst, @czyFiltr
                        FROM BI_INTER_RAPORT WHERE PRGKOD = @prgKod", p);
                s.Run("UPDATE ANAL_WIDOK_ANALITYCZNY SET CZY_FILTR = @czyFiltr WHERE ID_UZYTK_ANALIZA = @idAnalizy", p);
                return 0;
            }),
            ["pr_bi_ZapiszUprGrupy"] = P("@IdUzytkownika int, @IdDefGrupa int, @Dodaj bit, @Usun bit, @Edycja bit", (s, p) =>
            {
                s.Run("DELETE FROM ANAL_UPRAWNIENIA_GRUPY WHERE ID_UZYTKOWNIKA = @IdUzytkownika AND ID_DEF_GRUPA_ANALIZ = @IdDefGrupa", p);
                s.Run("INSERT INTO ANAL_UPRAWNIENIA_GRUPY VALUES (@IdUzytkownika, @IdDefGrupa, @Dodaj, @Usun, @Edycja)", p);
                return 0;
            }),
            ["pr_bi_AktualizujWymiaryMag"] = P("", (s, p) =>
            {
                s.Run(@"UPDATE ANAL_FAKT_SPRZEDAZ SET MAGAZYN = (SELECT m.NAZWA FROM MAGAZYN m WHERE m.ID_MAGAZYNU = ANAL_FAKT_SPRZEDAZ.ID_MAGAZYNU)
                    WHERE ID_MAGAZYNU IN (SELECT ID_MAGAZYNU FROM MAGAZYN)", p);
                return 0;
            }),
            ["pr_bi_GenWymiarCzasu"] = P("@startDate varchar(8), @endDate varchar(8), @czyISOweek tinyint", (s, p) =>
            {
                var inv = CultureInfo.InvariantCulture;
                DateTime from = DateTime.ParseExact((string)p["startDate"], "yyyyMMdd", inv), to = DateTime.ParseExact((string)p["endDate"], "yyyyMMdd", inv);
                bool iso = Convert.ToInt64(p["czyISOweek"] ?? 0L) == 1;
                string[] months = { "Styczeń", "Luty", "Marzec", "Kwiecień", "Maj", "Czerwiec", "Lipiec", "Sierpień", "Wrzesień", "Październik", "Listopad", "Grudzień" };
                s.Run("DELETE FROM ANAL_WYMIAR_CZASU", null);
                for (DateTime d = from; d <= to; d = d.AddDays(1))
                {
                    int week = iso ? ISOWeek.GetWeekOfYear(d) : (d.DayOfYear - 1) / 7 + 1;
                    DateTime monday = d.AddDays(-(((int)d.DayOfWeek + 6) % 7));
                    s.Run("INSERT INTO ANAL_WYMIAR_CZASU VALUES (@d, @c, @dn, @y, @yn, @q, @qn, @m, @mn, @w, @wn)", new Dictionary<string, object>
                    {
                        ["d"] = d, ["c"] = (long)(d - new DateTime(1800, 12, 28)).TotalDays, ["dn"] = d.ToString("dd.MM.yyyy", inv),
                        ["y"] = new DateTime(d.Year, 1, 1), ["yn"] = "Rok " + d.Year,
                        ["q"] = new DateTime(d.Year, (d.Month - 1) / 3 * 3 + 1, 1), ["qn"] = "Kwartał " + ((d.Month - 1) / 3 + 1) + " " + d.Year,
                        ["m"] = new DateTime(d.Year, d.Month, 1), ["mn"] = months[d.Month - 1] + " " + d.Year,
                        ["w"] = monday, ["wn"] = "Tydzień " + week + " " + (iso ? ISOWeek.GetYear(d) : d.Year)
                    });
                }
                return 0;
            }),
            ["pr_bi_SaldoMagazynu"] = P("@IdAnalizy int, @IdFirmy numeric(18,0), @IdMagazynu numeric(18,0), @Rok int", (s, p) =>
            {
                s.SendQuery(@"WITH RECURSIVE m(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM m WHERE n < 12),
                    h AS (SELECT CAST(strftime('%Y', date('1800-12-28', '+' || DATA || ' days')) AS INT) AS ROK,
                      CAST(strftime('%m', date('1800-12-28', '+' || DATA || ' days')) AS INT) AS MIES, ILOSC, WARTOSC
                      FROM HISTORIA_MAGAZYNU WHERE ID_MAGAZYNU = @IdMagazynu
                        AND ID_MAGAZYNU IN (SELECT ID_MAGAZYNU FROM MAGAZYN WHERE ID_FIRMY = @IdFirmy)),
                    r AS (SELECT m.n AS MIESIAC,
                      (SELECT IFNULL(SUM(ILOSC), 0) FROM h WHERE ROK = @Rok AND MIES = m.n) AS ILOSC,
                      (SELECT IFNULL(SUM(WARTOSC), 0) FROM h WHERE ROK = @Rok AND MIES = m.n AND WARTOSC > 0) AS PRZYCHOD,
                      (SELECT IFNULL(-SUM(WARTOSC), 0) FROM h WHERE ROK = @Rok AND MIES = m.n AND WARTOSC < 0) AS ROZCHOD,
                      (SELECT IFNULL(SUM(WARTOSC), 0) FROM h WHERE ROK < @Rok OR (ROK = @Rok AND MIES <= m.n)) AS SALDO FROM m)
                    SELECT MIESIAC, ILOSC, PRZYCHOD, ROZCHOD, SALDO FROM r ORDER BY MIESIAC", p,
                    new[] { "int", "decimal", "decimal", "decimal", "decimal" });
                return 0;
            }),
            ["sp_setapprole"] = P("@rolename varchar(128), @password varchar(128)", (s, p) => 0),
            ["sp_help"] = P("@objname nvarchar(776)", (s, p) =>
            {
                // Brackets and any "dbo." are stripped and only the bare name is matched. Unlike
                // SQL Server's sp_help, a null name does not list all objects, the first set lacks
                // Created_datetime, the column set has only name, type and nullability, and no
                // further sets such as identity, indexes or constraints follow.
                p["objname"] = ((string)p["objname"] ?? "").Replace("[", "").Replace("]", "").Replace("dbo.", "");
                s.SendQuery("SELECT name AS Name, 'dbo' AS Owner, CASE type WHEN 'view' THEN 'view' ELSE 'user table' END AS Type FROM sqlite_master WHERE name = @objname COLLATE NOCASE", p, null);
                s.SendQuery(@"SELECT name AS Column_name, lower(type) AS Type, CASE WHEN ""notnull"" = 1 THEN 'no' ELSE 'yes' END AS Nullable
                    FROM pragma_table_info(@objname) ORDER BY cid", p, null);
                return 0;
            }),
            ["sp_columns"] = P("@table_name nvarchar(384)", (s, p) =>
            {
                s.SendQuery(@"SELECT tsql_dbname() AS TABLE_QUALIFIER, 'dbo' AS TABLE_OWNER, @table_name AS TABLE_NAME, name AS COLUMN_NAME, lower(type) AS TYPE_NAME,
                    CASE WHEN ""notnull"" = 1 THEN 0 ELSE 1 END AS NULLABLE, cid + 1 AS ORDINAL_POSITION FROM pragma_table_info(@table_name) ORDER BY cid", p, null);
                return 0;
            }),
        };
    }
}
