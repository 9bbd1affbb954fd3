/*
 * Sets up a single run of cube generation from the command line. Main splits two comma-separated
 * arguments into static fields that GenXmla reads. It builds a SQL Server connection string with
 * either Windows authentication or a SQL login. It then returns GenXmla's result, 0 or 1, as the
 * exit code.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Sql;
using System.IO;

namespace PELSANIA.RALSAVEL.ANALIZY.GenCube
{
    class Program
    {
        /// <summary>
        /// Set once in Main before GenXmla is created; GenXmla reads server, database, login and
        /// security mode from it.
        /// </summary>
        public static SqlConnectionStringBuilder ConnStringBuilder = null;
        public static string NazwaSerwera = null;        
        public static string NazwaBazy = null;
        public static string NazwaUzytkownika = null;      
        public static string HasloUzytkownika = null;
        public static int IdUzytkAnaliza = 0;
        public static string CubSciezka = null;
        public static int IdUzytkownika = 0;
        public static int KontekstUruchomienia = 0;

        /// <summary>
        /// args[0] is "server,database,user,password" and args[1] is
        /// "analysisId,cubePath,userId,context". Without the password field the password is read
        /// as one line from standard input. Fewer arguments or fields throw
        /// IndexOutOfRangeException. No field can contain a comma.
        /// </summary>
        static int Main(string[] args)
        {
            // A one-character string holding only the comma used to split both arguments.
            String charSeparators = String.Concat(',');
            string arg0 = args[0];
            string arg1 = args[1];

            string[] arg_0 = arg0.Split(charSeparators.ToCharArray());
            string[] arg_1 = arg1.Split(charSeparators.ToCharArray());

            NazwaSerwera = arg_0[0];
            NazwaBazy = arg_0[1];
            NazwaUzytkownika = arg_0[2];
            HasloUzytkownika = arg_0.Length > 3 ? arg_0[3] : Console.In.ReadLine();

            IdUzytkAnaliza = Convert.ToInt32(arg_1[0]);
            // A relative cube path is resolved against the current directory, so the file is
            // deleted and opened in one fixed place.
            CubSciezka = Path.GetFullPath(arg_1[1]);
            IdUzytkownika = Convert.ToInt32(arg_1[2]);
            KontekstUruchomienia = Convert.ToInt32(arg_1[3]);
            

            ConnStringBuilder = new SqlConnectionStringBuilder();

            // Windows authentication is chosen only when user and password are both empty. For
            // example, "srv,db,," yields two empty fields, while "srv,db,u,p" uses the SQL login
            // u.
            if (string.IsNullOrEmpty(NazwaUzytkownika) & string.IsNullOrEmpty(HasloUzytkownika))
            {
                ConnStringBuilder.DataSource = NazwaSerwera;
                ConnStringBuilder.InitialCatalog = NazwaBazy;
                ConnStringBuilder.IntegratedSecurity = true;
            }
            else
            {
                ConnStringBuilder.DataSource = NazwaSerwera;
                ConnStringBuilder.InitialCatalog = NazwaBazy;
                ConnStringBuilder.UserID = NazwaUzytkownika;
                ConnStringBuilder.Password = HasloUzytkownika;
            }
   
            GenXmla gen = new GenXmla();
            // ShowGenKodXmla may instead end the process with Environment.Exit(1) when the cube
            // file is locked.
            return gen.ShowGenKodXmla();
            
        }
    }
}
