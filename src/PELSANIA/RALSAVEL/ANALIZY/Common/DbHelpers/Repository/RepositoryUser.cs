/*
 * Reads and writes rows of bi_Uzytkownik with plain ADO.NET. Each public method opens its own
 * SqlConnection from Data.MainDB.ConnectionString, so Data's database must already be set up.
 * GetData maps one reader row onto a BI_UZYTKOWNIK, and AddParameters binds every field as a named
 * parameter, turning null references into DBNull. Insert assigns the next id inside a
 * RepeatableRead transaction, Update writes all columns, LogInOut writes only the session columns,
 * and Delete removes a row by id.
 */
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

namespace PELSANIA.RALSAVEL.ANALIZY.Common.DbHelpers.Repository
{
    /// <summary>
    /// Holds only query text, so an instance keeps no connection or state between calls and can be
    /// created per use, as Data does.
    /// </summary>
    public class RepositoryUser
    {
        /// <summary>
        /// Ends at the FROM clause because GetUserById and GetUserByLogin append their own WHERE
        /// filter to it.
        /// </summary>
        private readonly string SelectQuery = @"SELECT Identyfikator
                                                        ,NAZWISKO
                                                        ,IMIE
                                                        ,STANOWISKO
                                                        ,CZY_AKTYWNY
                                                        ,Id_Uzytkownika
                                                        ,ADRES_IP
                                                        ,CZY_ZALOGOWANY
                                                        ,NR_SPID
                                                        ,LOGIN_TIME
                                                        ,HOSTPROCESS
                                                        ,TELEMETRIA_ZGODA
                                                        ,HasloS
                                                        ,CZY_HASLO_ZMIEN
                                                  FROM bi_Uzytkownik";

        /// <summary>
        /// Id_Uzytkownika is supplied explicitly; Insert fills it from MaxPlusOneQuery before this
        /// runs.
        /// </summary>
        private readonly string InsertQuery = @"INSERT INTO BI_UZYTKOWNIK
                                                         (Identyfikator
                                                         ,NAZWISKO
                                                         ,IMIE
                                                         ,STANOWISKO
                                                         ,CZY_AKTYWNY
                                                         ,Id_Uzytkownika
                                                         ,ADRES_IP
                                                         ,CZY_ZALOGOWANY
                                                         ,NR_SPID
                                                         ,LOGIN_TIME
                                                         ,HOSTPROCESS
                                                         ,TELEMETRIA_ZGODA
                                                         ,HasloS
                                                         ,CZY_HASLO_ZMIEN)
                                                  VALUES (@Identyfikator
                                                         ,@Nazwisko
                                                         ,@Imie
                                                         ,@Stanowisko
                                                         ,@CzyAktywny
                                                         ,@IdUzytkownika
                                                         ,@AdresIp
                                                         ,@CzyZalogowany
                                                         ,@NrSpid
                                                         ,@LoginTime
                                                         ,@HostProcess
                                                         ,@TelemetriaZgoda
                                                         ,@HasloS
                                                         ,@CzyHasloZmien)";

        /// <summary>
        /// Overwrites every non-key column, HASLOS included, with the object's values for the row
        /// matched on Id_Uzytkownika.
        /// </summary>
        private readonly string UpdateQuery = @"UPDATE bi_Uzytkownik
                                                  SET Identyfikator = @Identyfikator
                                                     ,NAZWISKO = @Nazwisko
                                                     ,IMIE = @Imie
                                                     ,STANOWISKO = @Stanowisko
                                                     ,CZY_AKTYWNY = @CzyAktywny
                                                     ,ADRES_IP = @AdresIp
                                                     ,CZY_ZALOGOWANY = @CzyZalogowany
                                                     ,NR_SPID = @NrSpid
                                                     ,LOGIN_TIME = @LoginTime
                                                     ,HOSTPROCESS = @HostProcess
                                                     ,TELEMETRIA_ZGODA = @TelemetriaZgoda
                                                     ,CZY_HASLO_ZMIEN = @CzyHasloZmien
                                                     ,HASLOS = @HasloS
                                               WHERE Id_Uzytkownika = @IdUzytkownika";

        /// <summary>
        /// Touches only the four session columns. It still receives all parameters from
        /// AddParameters, and the unused ones are simply not referenced.
        /// </summary>
        private readonly string LogInOutQuery = @"UPDATE bi_Uzytkownik
                                                  SET ADRES_IP = @AdresIp
                                                     ,NR_SPID = @NrSpid
                                                     ,HOSTPROCESS = @HostProcess
                                                     ,LOGIN_TIME = @LoginTime
                                               WHERE Id_Uzytkownika = @IdUzytkownika";

        private readonly string DeleteQuery = "DELETE BI_UZYTKOWNIK WHERE ID_UZYTKOWNIKA = @IdUzytkownika";

        /// <summary>
        /// The next id is the highest id plus one, or 1 on an empty table through ISNULL; for
        /// example, ids 3 and 7 give 8. UPDLOCK with HOLDLOCK holds the lock until the transaction
        /// ends, so a second Insert waits instead of reading the same maximum.
        /// </summary>
        private readonly string MaxPlusOneQuery = "SELECT ISNULL(MAX(ID_UZYTKOWNIKA), 0) + 1 FROM BI_UZYTKOWNIK WITH (UPDLOCK, HOLDLOCK)";

        /// <summary>
        /// Reuses the caller's command so the query runs on its connection and transaction. It
        /// overwrites CommandText, so the caller must set the insert text after this call.
        /// </summary>
        private int GetMaxPlusOne(SqlCommand sqlCommand)
        {
            sqlCommand.CommandText = MaxPlusOneQuery;
            return Convert.ToInt32(sqlCommand.ExecuteScalar());
        }

        /// <summary>
        /// Adds the fourteen parameters named in the insert and update texts. Null reference fields
        /// become DBNull, while Identyfikator and the numeric and flag fields are passed with no
        /// DBNull substitute.
        /// </summary>
        private void AddParameters(SqlCommand cmd, BI_UZYTKOWNIK user)
        {
            cmd.Parameters.Add("Identyfikator", SqlDbType.VarChar);
            cmd.Parameters["Identyfikator"].Value = user.IDENTYFIKATOR;
            cmd.Parameters.Add("Nazwisko", SqlDbType.VarChar);
            cmd.Parameters["Nazwisko"].Value = user.NAZWISKO ?? Convert.DBNull;
            cmd.Parameters.Add("Imie", SqlDbType.VarChar);
            cmd.Parameters["Imie"].Value = user.IMIE ?? Convert.DBNull;
            cmd.Parameters.Add("Stanowisko", SqlDbType.VarChar);
            cmd.Parameters["Stanowisko"].Value = user.STANOWISKO ?? Convert.DBNull;
            cmd.Parameters.Add("CzyAktywny", SqlDbType.VarChar);
            cmd.Parameters["CzyAktywny"].Value = user.CZY_AKTYWNY ?? Convert.DBNull;
            cmd.Parameters.Add("AdresIp", SqlDbType.VarChar);
            cmd.Parameters["AdresIp"].Value = user.ADRES_IP ?? Convert.DBNull;
            cmd.Parameters.Add("CzyZalogowany", SqlDbType.Int);
            cmd.Parameters["CzyZalogowany"].Value = user.CZY_ZALOGOWANY;
            cmd.Parameters.Add("NrSpid", SqlDbType.Int);
            cmd.Parameters["NrSpid"].Value = user.NR_SPID;
            cmd.Parameters.Add("LoginTime", SqlDbType.DateTime);
            // LOGIN_TIME is nullable, as GetData reads it with as DateTime?, so a missing time is
            // written as NULL.
            cmd.Parameters["LoginTime"].Value = user.LOGIN_TIME == null ? Convert.DBNull : user.LOGIN_TIME;
            cmd.Parameters.Add("HostProcess", SqlDbType.VarChar);
            cmd.Parameters["HostProcess"].Value = user.HOSTPROCESS ?? Convert.DBNull;
            cmd.Parameters.Add("TelemetriaZgoda", SqlDbType.Bit);
            cmd.Parameters["TelemetriaZgoda"].Value = user.TELEMETRIA_ZGODA;
            cmd.Parameters.Add("CzyHasloZmien", SqlDbType.Int);
            cmd.Parameters["CzyHasloZmien"].Value = user.CZY_HASLO_ZMIEN;
            cmd.Parameters.Add("IdUzytkownika", SqlDbType.Int);
            cmd.Parameters["IdUzytkownika"].Value = user.ID_UZYTKOWNIKA;
            cmd.Parameters.Add("HasloS", SqlDbType.VarChar);
            cmd.Parameters["HasloS"].Value = user.HASLOS ?? Convert.DBNull;
        }

        /// <summary>
        /// Copies one reader row into an existing object. String columns go through ToString, so
        /// NULL arrives as an empty string, not null. NULL CZY_ZALOGOWANY and NR_SPID become 0, and
        /// NULL CZY_HASLO_ZMIEN becomes false through Convert.ToBoolean(0). A NULL TELEMETRIA_ZGODA
        /// or Id_Uzytkownika makes Convert throw.
        /// </summary>
        private void GetData(SqlDataReader rdr, BI_UZYTKOWNIK user)
        {
            user.IDENTYFIKATOR = rdr["Identyfikator"].ToString();
            user.NAZWISKO = rdr["NAZWISKO"].ToString();
            user.IMIE = rdr["IMIE"].ToString();
            user.STANOWISKO = rdr["STANOWISKO"].ToString();
            user.CZY_AKTYWNY = rdr["CZY_AKTYWNY"].ToString();
            user.ID_UZYTKOWNIKA = Convert.ToInt32(rdr["Id_Uzytkownika"]);
            user.CZY_ZALOGOWANY = Convert.ToInt32(rdr["CZY_ZALOGOWANY"] == DBNull.Value ? 0 : rdr["CZY_ZALOGOWANY"]);
            user.NR_SPID = Convert.ToInt32(rdr["NR_SPID"] == DBNull.Value ? 0 : rdr["NR_SPID"]);
            user.LOGIN_TIME = rdr["LOGIN_TIME"] as DateTime?;
            user.HOSTPROCESS = rdr["HOSTPROCESS"].ToString();
            user.TELEMETRIA_ZGODA = Convert.ToBoolean(rdr["TELEMETRIA_ZGODA"]);
            user.HASLOS = rdr["HasloS"].ToString();
            user.CZY_HASLO_ZMIEN = Convert.ToBoolean(rdr["CZY_HASLO_ZMIEN"] == DBNull.Value ? 0 : rdr["CZY_HASLO_ZMIEN"]);
        }

        /// <summary>
        /// Returns one object per row in table order as read; the list is empty when the table has
        /// no rows.
        /// </summary>
        public BindingList<BI_UZYTKOWNIK> GetUsers()
        {
            BindingList<BI_UZYTKOWNIK> users = new BindingList<BI_UZYTKOWNIK>();
            using (SqlConnection conn = new SqlConnection(Data.MainDB.ConnectionString))
            {
                SqlCommand sqlCommand = new SqlCommand(SelectQuery, conn) { CommandType = CommandType.Text };
                conn.Open();
                SqlDataReader rdr = sqlCommand.ExecuteReader();
                while (rdr.Read())
                {
                    BI_UZYTKOWNIK user = new BI_UZYTKOWNIK();
                    GetData(rdr, user);
                    users.Add(user);
                }
                return users;
            }
        }

        /// <summary>
        /// A null id is sent as NULL, and with the default ANSI_NULLS setting = NULL matches
        /// nothing, so the result is an unfilled new object. Each pass of the loop fills the same
        /// object.
        /// </summary>
        public BI_UZYTKOWNIK GetUserById(int? id)
        {
            BI_UZYTKOWNIK user = new BI_UZYTKOWNIK();
            using (SqlConnection conn = new SqlConnection(Data.MainDB.ConnectionString))
            {
                SqlCommand sqlCommand = new SqlCommand(SelectQuery + " WHERE ID_UZYTKOWNIKA = @IdUzytkownika", conn)
                {
                    CommandType = CommandType.Text,
                    Parameters = { { "IdUzytkownika", SqlDbType.Int } }
                };
                sqlCommand.Parameters["IdUzytkownika"].Value = (object)id ?? Convert.DBNull;
                conn.Open();
                SqlDataReader rdr = sqlCommand.ExecuteReader();
                while (rdr.Read())
                {
                    GetData(rdr, user);
                }
                return user;
            }
        }

        /// <summary>
        /// The match follows the database collation. With no match the new unfilled object is
        /// returned, never null. If several rows share a login, each row overwrites the same object
        /// and the last one read wins.
        /// </summary>
        public BI_UZYTKOWNIK GetUserByLogin(string login)
        {
            BI_UZYTKOWNIK user = new BI_UZYTKOWNIK();
            using (SqlConnection conn = new SqlConnection(Data.MainDB.ConnectionString))
            {
                SqlCommand sqlCommand = new SqlCommand(SelectQuery + " WHERE IDENTYFIKATOR = @login", conn)
                {
                    CommandType = CommandType.Text,
                    Parameters = { { "login", SqlDbType.VarChar } }
                };
                sqlCommand.Parameters["login"].Value = login;
                conn.Open();
                SqlDataReader rdr = sqlCommand.ExecuteReader();
                while (rdr.Read())
                {
                    GetData(rdr, user);
                }
                return user;
            }
        }

        /// <summary>
        /// The connection is opened first because BeginTransaction needs an open connection. The id
        /// lookup and the INSERT run on one command inside the transaction, so the locked maximum
        /// cannot change before the row is written. The new id is stored on the passed object and
        /// stays there even after a rollback. Only a SqlException is caught and rolled back before
        /// being rethrown.
        /// </summary>
        public void Insert(BI_UZYTKOWNIK user)
        {
            using (SqlConnection conn = new SqlConnection(Data.MainDB.ConnectionString))
            {
                conn.Open();

                SqlCommand sqlCommand = conn.CreateCommand();
                SqlTransaction transaction = conn.BeginTransaction(IsolationLevel.RepeatableRead);
                sqlCommand.CommandType = CommandType.Text;
                sqlCommand.Connection = conn;
                sqlCommand.Transaction = transaction;

                try
                {
                    user.ID_UZYTKOWNIKA = GetMaxPlusOne(sqlCommand);
                    sqlCommand.CommandText = InsertQuery;
                    AddParameters(sqlCommand, user);
                    sqlCommand.ExecuteNonQuery();
                    transaction.Commit();
                }
                catch (SqlException e)
                {
                    transaction.Rollback();
                    throw e;
                }
            }
        }

        /// <summary>
        /// Matches on user.ID_UZYTKOWNIKA; if no row has that id, nothing changes and no error is
        /// raised, because the affected-row count is not checked.
        /// </summary>
        public void Update(BI_UZYTKOWNIK user)
        {
            using (SqlConnection conn = new SqlConnection(Data.MainDB.ConnectionString))
            {
                SqlCommand sqlCommand = new SqlCommand(UpdateQuery, conn) { CommandType = CommandType.Text };
                AddParameters(sqlCommand, user);
                conn.Open();
                sqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Uses only the object's id; its other fields play no part.
        /// </summary>
        public void Delete(BI_UZYTKOWNIK user)
        {
            using (SqlConnection conn = new SqlConnection(Data.MainDB.ConnectionString))
            {
                SqlCommand sqlCommand = new SqlCommand(DeleteQuery, conn) 
                {
                    CommandType = CommandType.Text,
                    Parameters = { { "IdUzytkownika", SqlDbType.Int } }
                };
                sqlCommand.Parameters["IdUzytkownika"].Value = user.ID_UZYTKOWNIKA;
                conn.Open();
                sqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Called by Data on open and close. It writes address, SPID, host process and login time,
        /// so the caller sets or clears those fields on the object first.
        /// </summary>
        public void LogInOut(BI_UZYTKOWNIK user)
        {
            using (SqlConnection conn = new SqlConnection(Data.MainDB.ConnectionString))
            {
                SqlCommand sqlCommand = new SqlCommand(LogInOutQuery, conn) { CommandType = CommandType.Text };
                AddParameters(sqlCommand, user);
                conn.Open();
                sqlCommand.ExecuteNonQuery();
            }
        }
    }
}
