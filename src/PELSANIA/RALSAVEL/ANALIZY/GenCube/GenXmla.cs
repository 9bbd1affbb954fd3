/*
 * Fetches an Analysis Services definition from a SQL Server stored procedure and runs it against a
 * cube file. Failures are reported to the user and written to a log table. ShowGenKodXmla first
 * clears the user's old log rows and deletes any existing cube file. It then starts ThreadAll on a
 * background thread while a modal wait dialog holds the UI thread. ThreadAll gets the definition
 * from GenKodXmla and passes it to ProcessCubeFile. The shared error field is set to 1 by any
 * failing step and is returned once the dialog closes.
 */
using System;
using System.Text;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using System.IO;
using Microsoft.AnalysisServices.AdomdClient;
using System.Data.SqlClient;
using System.Threading;
using System.ComponentModel;

namespace PELSANIA.RALSAVEL.ANALIZY.GenCube
{
    class GenXmla
    {
        /// <summary>
        /// Holds the definition text: GenKodXmla assigns it, and ThreadAll assigns it again from
        /// the return value; in ProcessCubeFile a parameter of the same name hides it.
        /// </summary>
        public string _xmla;
        /// <summary>
        /// Created on the UI thread before the worker starts; the worker thread updates its label
        /// and closes it.
        /// </summary>
        private WaitDialog wait = null;
        /// <summary>
        /// 0 means success and 1 failure; steps only ever set it to 1, never back to 0.
        /// </summary>
        private int error = 0;

        public int ShowGenKodXmla()
        {
            // Earlier rows for this user are removed before this run can add its own.
            ErrorLogDel();

            try
            {
                // Removing the old cube file means the run starts without a previous cube; a file
                // still held open elsewhere makes Delete throw IOException.
                if(File.Exists(Program.CubSciezka))
                  {
                        File.Delete(Program.CubSciezka);
                  }

            }
            catch(IOException err )
            {
                // The notice is shown for a sharing or lock violation, and any IOException ends
                // the process with code 1.
                int errorCode = System.Runtime.InteropServices.Marshal.GetHRForException(err) & 0xFFFF;
                // Masking keeps the low 16 bits of the HRESULT, e.g. 0x80070020 & 0xFFFF = 32.
                if(errorCode == 32 || errorCode == 33 || err.Message.ToString().IndexOf("dostępu do pliku") != -1)
                {
                    MessageBox.Show("Nie można generować analizy gdy jest już uruchomiona.\nProszę zamknąć poprzednią analizę i ponowić próbę generowanie", "RALSAVEL Analizy: Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                Environment.Exit(1);                   
            }
            
            // The dialog must exist before the thread starts, because ThreadAll writes to wait
            // straight away.
            wait = new WaitDialog();    
            Thread t = new Thread(new ThreadStart(ThreadAll));
            // A background thread does not keep the process alive once the main thread returns.
            t.IsBackground = true;
            t.Start();
            // ShowDialog blocks until the worker closes the dialog, so error is read only after
            // the worker has marked success or failure.
            wait.ShowDialog();
           
            // Main returns this value as the process exit code.
            return error;
        }

        public void ThreadAll()
        {              
            //----- Generuje kod xmla -------------- 
            wait.SetMsgLabel = "Trwa tworzenie definicji...";       
            // On a SQL failure this is "" and error is already 1, yet ProcessCubeFile is still
            // called with it.
            _xmla = GenKodXmla(Program.IdUzytkAnaliza, Program.IdUzytkownika);
           
            //-----  Tworzenie pliku cube -------------
            wait.SetMsgLabel = "Trwa tworzenie analizy...";
            ProcessCubeFile(_xmla);             
        }       

         /// Procesuje nowe cube 
        public void ProcessCubeFile(string _xmla)
        {
            StringBuilder sb = new StringBuilder(); 
           
           // The provider's data source is the cube file path from the command line; the using
           // block disposes the connection on every path.
           using (AdomdConnection connection = new AdomdConnection(string.Format("Provider=MSOLAP;Data Source={0};", Program.CubSciezka)))
            {
            try
             {
                 AdomdCommand command = new AdomdCommand();
                 command.Connection = connection;
                 command.CommandText = _xmla;

                 //----- Otwiera połączenie -------------------
                 if (connection.State == ConnectionState.Open)                     
                 {
                     connection.Close();
                  }
                 // Connects to the cube file before the definition is executed.
                 connection.Open();

                 //----- Wykonuje kod Xmla --------------------
                 using (XmlReader reader = command.ExecuteXmlReader())
                    {
                        // Nodes are read in order; each node named Error or Warning adds its
                        // Description attribute as one line.
                        while (reader.Read())
                        {
                            switch (reader.Name)
                            {
                                case "Error":
                                    reader.MoveToAttribute("Description");                                  
                                    sb.AppendLine(reader.Value);
                                    break;
                                case "Warning":
                                    reader.MoveToAttribute("Description");                                   
                                    sb.AppendLine(reader.Value);
                                    break;
                            }
                        }
                    }

                 // Warnings count as failure too: one Warning line alone gives error = 1.
                 if (sb.Length > 0)
                    {
                        // The wait dialog stops being topmost, so the message form is not hidden
                        // behind it.
                        wait.TopMost = false;
                        MessageForm message = new MessageForm("Nie udało się utworzyć analizy.",sb.ToString());
                        message.ShowDialog();
                        // The run is still marked failed, but the definition is still saved to the
                        // temp file below.
                        error = 1;
                    }

                 //----- Zamyka połaczenia z bazą analiz -------
                 connection.Close();            
                                     
                 // ----- Zamyka okno WAIT ----------------
                 wait.ShouldCloseNow = true;

                // ---- zapisuje plik do temp -----------                
                _xmla = _xmla.Replace("PASSWORD_PLACEHOLDER", "");
                // Blanking placeholders and the SQL login keeps the password out of the saved
                // copy.
                _xmla = _xmla.Replace("KEY_PLACEHOLDER", "");
                // Uses the same login pattern that ReplaceString inserted, so that text can be
                // matched and blanked.
                _xmla = HideCredentials(_xmla);
  
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(_xmla);
                // Written after both successful and warning runs, replacing any earlier copy with
                // the same name.
                doc.Save(Path.GetTempPath() + "WF_Analizy_Def.xmla");
            }

            catch (AdomdException exc)
            {
                MessageBox.Show("Nie udało się utworzyć analizy. Przeglądarka danych zostanie zamknięta.", "RALSAVEL Analizy: Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);       
                // Receives the definition before blanking; ErrorLog does its own blanking before
                // storing it.
                ErrorLog(1, "ProcessCubeFile - tworzenie analizy", exc.Message, _xmla);
                // Closing the dialog releases ShowDialog, so ShowGenKodXmla can return error.
                wait.Close();
                connection.Dispose();
                error = 1;
            }
            catch (XmlException)
            {
                // A definition that is not well-formed XML is not copied to the temp file.
            }

          }

        }

        //---- Generuj kod Xmla ----------------------       
        private string GenKodXmla(int _idAnalizy, int _idUzytkownika)
        {
            try
            {
                SqlConnection conn = new SqlConnection(Program.ConnStringBuilder.ConnectionString);
                SqlCommand comm = new SqlCommand("[dbo].[pr_bi_GenXmla]", conn);
                
                // The analysis id, user id and run context come from the parsed command-line
                // arguments.
                comm.Parameters.Add(new SqlParameter("@IdAnalizy", _idAnalizy)).Direction = ParameterDirection.Input;
                comm.Parameters.Add(new SqlParameter("@IdUzytkownika", _idUzytkownika)).Direction = ParameterDirection.Input;
                comm.Parameters.Add(new SqlParameter("@kontekst", Program.KontekstUruchomienia)).Direction = ParameterDirection.Input;                
                // The Xml output parameter gets size int.MaxValue so the whole definition can come
                // back.
                comm.Parameters.Add(new SqlParameter("@xmla", SqlDbType.Xml, int.MaxValue)).Direction = ParameterDirection.Output;

                comm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the procedure run without a time limit.
                comm.CommandTimeout = 0;

                conn.Open();
                comm.ExecuteNonQuery();
                conn.Close();

                // The output value is read only after ExecuteNonQuery; a DBNull result converts to
                // "".
                _xmla = Convert.ToString(comm.Parameters["@xmla"].Value);
                // The procedure's text uses underscored tokens that ReplaceString turns into
                // prefixed names and a real connection string.
                _xmla = ReplaceString(_xmla);
                return _xmla;

            }
            catch (SqlException exc)
            {
                MessageBox.Show("Nie udało się utworzyć definicji analizy", "RALSAVEL Analizy: Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLog(1, "GenKodXmla - tworzenie definicji", exc.Message, "");
                error = 1;
                // Callers get an empty definition, with error already set to 1.
                return "";
            }
            
        }

        // ---- usuwa stare błędy --------------
        private void ErrorLogDel()
        {
            try
            {
                
                // Only the current user's rows are deleted, so other users' logs stay.
                string queryString = "delete from ANAL_ERROR_GEN_CUBE where ID_UZYTKOWNIKA = @IdUzytk";
                SqlConnection Connection = new SqlConnection(Program.ConnStringBuilder.ConnectionString);
                Connection.Open();
                SqlCommand comm = new SqlCommand(queryString, Connection);
                comm.CommandType = CommandType.Text;
                comm.Parameters.Add(new SqlParameter("@IdUzytk", SqlDbType.Int)).Value = Program.IdUzytkownika;
                comm.ExecuteNonQuery();
                Connection.Close();
            }
            catch
            {
                // Any failure here is shown and then ignored, and generation continues.
                MessageBox.Show("", "RALSAVEL Analizy: Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
            
             

            
        // ---- Logi z błędów ----------------
        private void ErrorLog(int _error, string _kontekst, string _komunikat, string _xmla)
        {       
              
            // SqlException and XmlException are caught. A malformed definition is not saved to the
            // temp file.
            try
             {
                // The stored DEFINICJA column and the temp copy both get the blanked text.
                _xmla = _xmla.Replace("PASSWORD_PLACEHOLDER", "");
                 _xmla = _xmla.Replace("KEY_PLACEHOLDER", "");
                 _xmla = HideCredentials(_xmla);

            // DATA is set by the server clock through getdate().
            string queryString = "insert into ANAL_ERROR_GEN_CUBE" +
            "(ID_UZYTKOWNIKA, ID_UZYTK_ANALIZA, ERROR, KONTEKST, KOMUNIKAT, DEFINICJA, DATA)" +
            "values (@IdUzytk, @IdAnalUzytk, @error, @kontekst, @komunikat, @xml, getdate())";
            
            SqlConnection Connection = new SqlConnection(Program.ConnStringBuilder.ConnectionString);
            Connection.Open();
            SqlCommand comm = new SqlCommand(queryString, Connection);
            comm.CommandType = CommandType.Text;

            SqlParameter IdUzytk = new SqlParameter("@IdUzytk", SqlDbType.Int);
            IdUzytk.Value = Program.IdUzytkownika;
            comm.Parameters.Add(IdUzytk);

            SqlParameter IdAnalUzytk = new SqlParameter("@IdAnalUzytk", SqlDbType.Int);
            IdAnalUzytk.Value = Program.IdUzytkAnaliza;
            comm.Parameters.Add(IdAnalUzytk);

            // TinyInt holds 0 to 255; callers here pass 1.
            SqlParameter Param_error = new SqlParameter("@error", SqlDbType.TinyInt);
            Param_error.Value = _error;
            comm.Parameters.Add(Param_error);

            SqlParameter Param_kontekst = new SqlParameter("@kontekst", SqlDbType.VarChar);
            Param_kontekst.Value = _kontekst;
            comm.Parameters.Add(Param_kontekst);

            SqlParameter Param_komunikat = new SqlParameter("@komunikat", SqlDbType.VarChar);
            Param_komunikat.Value = _komunikat;
            comm.Parameters.Add(Param_komunikat);

            SqlParameter Param_xml = new SqlParameter("@xml", SqlDbType.Xml);
            Param_xml.Value = _xmla;
            comm.Parameters.Add(Param_xml);

            comm.ExecuteNonQuery();
            Connection.Close();

            //--- zapisuje plik do temp --------------
            if(_error == 1 && !string.IsNullOrEmpty(_xmla))
                {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(_xmla);
                doc.Save(Path.GetTempPath() + "WF_Analizy_Def.xmla");
                }

            }

            catch (SqlException)
            {
                MessageBox.Show("Nie udało się zapisać informacji diagnostycznych.", "RALSAVEL Analizy: Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (XmlException)
            {
                // A definition that is not well-formed XML is not copied to the temp file.
            }
        }

        //--- Usuwa login i hasło SQL z definicji ------------------
        private string HideCredentials(string _xmla)
        {
            // With integrated security the definition holds no user or password, so it is returned
            // unchanged.
            if (Program.ConnStringBuilder.IntegratedSecurity || string.IsNullOrEmpty(_xmla))
            {
                return _xmla;
            }
            // For user u and password p, "User ID=u;Password =p;" becomes "User ID=;Password =;";
            // the space before '=' matches the format ReplaceString writes.
            return _xmla.Replace(string.Format("User ID={0};Password ={1};", Program.ConnStringBuilder.UserID, Program.ConnStringBuilder.Password), "User ID=;Password =;");
        }
        
        //--- Zamienia podstawowe znaczniki ------------------
        private string ReplaceString(string _xmla)
        {
            // Each Replace changes every occurrence, and the calls run in the order listed, so an
            // earlier rule can change the text that a later rule sees.
            _xmla = _xmla.Replace("xs_schema", "xs:schema");
            _xmla = _xmla.Replace("xs_element", "xs:element");
            _xmla = _xmla.Replace("xs_complexType", "xs:complexType");
            _xmla = _xmla.Replace("xs_choice", "xs:choice");
            _xmla = _xmla.Replace("xs_simpleType", "xs:simpleType");
            _xmla = _xmla.Replace("xs_restriction", "xs:restriction");
            _xmla = _xmla.Replace("xs_maxLength", "xs:maxLength");
            _xmla = _xmla.Replace("xs_sequence", "xs:sequence");
            _xmla = _xmla.Replace("xs_unique", "xs:unique");
            _xmla = _xmla.Replace("xs_selector", "xs:selector");
            _xmla = _xmla.Replace("xs_field", "xs:field");
            
            _xmla = _xmla.Replace("xs_annotation", "xs:annotation");
            _xmla = _xmla.Replace("xs_appinfo", "xs:appinfo");
            _xmla = _xmla.Replace("xs_decimal", "xs:decimal");
            _xmla = _xmla.Replace("xs_string", "xs:string");
            _xmla = _xmla.Replace("xs_dateTime", "xs:dateTime");
            _xmla = _xmla.Replace("xs_int", "xs:int");
           

            _xmla = _xmla.Replace("msdata_Relationship", "msdata:Relationship");
            _xmla = _xmla.Replace("msdata_parent", "msdata:parent");
            _xmla = _xmla.Replace("msdata_child", "msdata:child");
            _xmla = _xmla.Replace("msdata_parentkey", "msdata:parentkey");
            _xmla = _xmla.Replace("msdata_childkey", "msdata:childkey");
            _xmla = _xmla.Replace("msdata_PrimaryKey", "msdata:PrimaryKey");
            _xmla = _xmla.Replace("msprop_Description", "msprop:Description");
            _xmla = _xmla.Replace("msprop_IsLogical", "msprop:IsLogical");
            _xmla = _xmla.Replace("_msdata_IsDataSet", "msdata:IsDataSet");
            _xmla = _xmla.Replace("_msdata_UseCurrentLocale", "msdata:UseCurrentLocale");
            _xmla = _xmla.Replace("msprop_FriendlyName", "msprop:FriendlyName");
            _xmla = _xmla.Replace("msprop_DbSchemaName", "msprop:DbSchemaName");
            _xmla = _xmla.Replace("msprop_DbTableName", "msprop:DbTableName");
            _xmla = _xmla.Replace("msprop_TableType", "msprop:TableType");
            _xmla = _xmla.Replace("msprop_DbColumnName", "msprop:DbColumnName");
            _xmla = _xmla.Replace("msprop_QueryBuilder",  "msprop:QueryBuilder");
            _xmla = _xmla.Replace("msprop_IsLogical", "mspropIsLogical");
            _xmla = _xmla.Replace("msprop_QueryDefinition", "msprop:QueryDefinition");
            // Runs before the xmlns_ rules, so "_xmlns_msdata" becomes "xmlns_msdata" and then
            // "xmlns:msdata".
            _xmla = _xmla.Replace("_xmlns", "xmlns");
            _xmla = _xmla.Replace("xmlns_msdata", "xmlns:msdata");
            _xmla = _xmla.Replace("xmlns_msprop", "xmlns:msprop");
            _xmla = _xmla.Replace("xmlns_xsd", "xmlns:xsd");
            _xmla = _xmla.Replace("xmlns_xsi", "xmlns:xsi");
            _xmla = _xmla.Replace("xmlns_xs", "xmlns:xs");
            _xmla = _xmla.Replace("xmlns_ddl2","xmlns:ddl2");
            _xmla = _xmla.Replace("xmlns_ddl2_2","xmlns:ddl2_2");
            _xmla = _xmla.Replace("xmlns_ddl100_100","xmlns:ddl100_100");
            _xmla = _xmla.Replace("xmlns_ddl200","xmlns:ddl200");
            _xmla = _xmla.Replace("xmlns_ddl200_200","xmlns:ddl200_200");
            _xmla = _xmla.Replace("xmlns_ddl300","xmlns:ddl300");
            _xmla = _xmla.Replace("xmlns_ddl300_300","xmlns:ddl300_300"); 
            _xmla = _xmla.Replace("xmlns_ddl400","xmlns:ddl400");
            _xmla = _xmla.Replace("xmlns_ddl400_400","xmlns:ddl400_400");  
            _xmla = _xmla.Replace("xmlns_ddl500","xmlns:ddl500");
            _xmla = _xmla.Replace("xmlns_ddl500_500","xmlns:ddl500_500");

            _xmla = _xmla.Replace("xsi_type", "xsi:type");
            _xmla = _xmla.Replace("diffgr_diffgram", "diffgr:diffgram");
            _xmla = _xmla.Replace("xmlns_diffgr", "xmlns:diffgr");

             //-------- Connection String -------------
            if(Program.ConnStringBuilder.IntegratedSecurity)
                {
                // The _connectionString_ token becomes a connection string that uses the caller's
                // server and database with Windows authentication.
                _xmla = _xmla.Replace("_connectionString_", string.Format("Provider=SQLNCLI11.1;Data Source={0};Persist Security Info=True;Integrated Security=SSPI;Initial Catalog={1}", Program.ConnStringBuilder.DataSource, Program.ConnStringBuilder.InitialCatalog));
                }
            else
                {
                 // The login is written in plain text here; HideCredentials later blanks this
                 // exact "User ID=…;Password =…;" pair before logging or saving.
                 _xmla = _xmla.Replace("_connectionString_", string.Format("Provider=SQLNCLI11.1;Data Source={0};Persist Security Info=True;User ID={1};Password ={2};Initial Catalog={3}", Program.ConnStringBuilder.DataSource, Program.ConnStringBuilder.UserID, Program.ConnStringBuilder.Password, Program.ConnStringBuilder.InitialCatalog));
                }
            
            return _xmla;
        }

        
    }
         
    
}
