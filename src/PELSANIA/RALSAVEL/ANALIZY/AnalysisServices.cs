/*
 * Builds XMLA definitions for user analyses and runs them on an Analysis Services server. For an
 * analysis, a SQL Server stored procedure returns the definition. Its underscore-encoded names are
 * rewritten into prefixed XML names, the data source connection string is filled in, and the
 * result is executed. DeletedDatabase and ProcessCube send caller-supplied XMLA through the same
 * executor. Server-side errors and ADOMD exceptions are reported through MSG, and a copy of each
 * command is kept in the temp folder with its credential text removed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PELSANIA.RALSAVEL.Administrator;
using Microsoft.AnalysisServices.AdomdClient;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using static PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching.Data;

namespace PELSANIA.RALSAVEL.ANALIZY {
    public class AnalysisServices {

        /// <summary>
        /// Generation and execution both happen in the constructor, so creating the object deploys
        /// the analysis; if generation fails, an empty string is still passed on to ExeXmla.
        /// </summary>
        public AnalysisServices(BI_UZYTK_ANALIZA _analiza) {
            var xmla = GenKodXmla(_analiza.ID_UZYTK_ANALIZY);
            ExeXmla(xmla);
        }

        public AnalysisServices() {
        }

        public void DeletedDatabase(string _delete) {
            ExeXmla(_delete);
        }

        public void ProcessCube(string _process) {
            ExeXmla(_process);
        }

        /// <summary>
        /// Each call opens its own MSOLAP connection to the configured server. Errors returned
        /// inside the XMLA response do not stop the method: each is shown and the temp copy is
        /// still written. Only an AdomdException skips the save.
        /// </summary>
        private void ExeXmla(string _xmla) {
            using (AdomdConnection cnn = new AdomdConnection(String.Format("Provider=MSOLAP;Data Source={0}", Administrator.WaproAdmin.Parametry.Server))) {
                try {
                    AdomdCommand cmd = new AdomdCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = _xmla;
                    if (cnn.State == System.Data.ConnectionState.Open)
                        cnn.Close();
                    cnn.Open();
                    // The response is read node by node, and only elements named Error that carry
                    // a Description attribute produce a message. MoveToAttribute is needed so that
                    // Value returns the attribute text rather than the element's.
                    XmlReader xmlr = cmd.ExecuteXmlReader();
                    while (xmlr.Read()) {
                        if (xmlr.Name == "Error") {
                            if (xmlr["Description"] != null && xmlr.MoveToAttribute("Description")) {
                                MSG.Informacja(xmlr.Value);
                            }
                        }
                    }
                    cnn.Close();
                    // Removes the user ID and password text that ReplaceString puts into the
                    // connection string, before the definition is written to disk.
                    _xmla = _xmla.Replace("waproking", "");
                    _xmla = _xmla.Replace("YOUR_DB_PASSWORD", "");
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, LoadXml does not fetch external DTDs or entities
                    // referenced by the text.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(_xmla);
                    // The file name is the same every time, so each successful run overwrites the
                    // previous copy in the user's temp folder.
                    xmlDoc.Save(Path.GetTempPath() + "WF_Analizy_Def.xmla");
                } catch (AdomdException ae) {
                    // Shows the message and leaves, so no temp copy is written for this run.
                    MSG.Blad(ae.Message);
                    cnn.Dispose();
                    return;
                }
            }
        }

        ///<summary>
        /// Generuje definicję analizy w formacie XMLA
        /// </summary>
        private string GenKodXmla(int _idAnalizy) {
            try {
                string xmlaText = "";
                // Runs pr_bi_GenXmla on the main database; the definition comes back in the @xmla
                // output parameter, not as a result set.
                SqlConnection cnn = new SqlConnection(MainDB.ConnectionString);
                SqlCommand cmd = new SqlCommand("[dbo].[pr_bi_GenXmla]", cnn);
                cmd.Parameters.Add(new SqlParameter("@IdAnalizy", _idAnalizy)).Direction = ParameterDirection.Input;
                cmd.Parameters.Add(new SqlParameter("@xmla", SqlDbType.Xml, Int32.MaxValue)).Direction = ParameterDirection.Output;
                cmd.CommandType = CommandType.StoredProcedure;
                cnn.Open();
                cmd.ExecuteNonQuery();
                cnn.Close();
                // Output parameters are filled only after ExecuteNonQuery returns; a NULL result
                // becomes an empty string through Convert.ToString.
                xmlaText = Convert.ToString(cmd.Parameters["@xmla"].Value);
                xmlaText = ReplaceString(xmlaText);
                return xmlaText;
            } catch (SqlException) {
                MSG.Blad("Nie udało się utworzyć definicji analizy");
                return "";
            }
        }
        /// <summary>
        /// Zamienia nazwy tagów xml na nazwy z prefiksami
        /// </summary>
        private string ReplaceString(string _xmla) {
            //element
            _xmla = _xmla.Replace("xs_schema", "xs:schema");
            // These are plain substring replacements over the whole text, so a match is rewritten
            // wherever it occurs; for example, xs_element becomes xs:element.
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
            //atrybuty
            _xmla = _xmla.Replace("msprop_Description", "msprop:Description");
            _xmla = _xmla.Replace("msprop_IsLogical", "msprop:IsLogical");
            // These two also drop a leading underscore: _msdata_IsDataSet becomes
            // msdata:IsDataSet.
            _xmla = _xmla.Replace("_msdata_IsDataSet", "msdata:IsDataSet");
            _xmla = _xmla.Replace("_msdata_UseCurrentLocale", "msdata:UseCurrentLocale");
            _xmla = _xmla.Replace("msprop_FriendlyName", "msprop:FriendlyName");
            _xmla = _xmla.Replace("msprop_DbSchemaName", "msprop:DbSchemaName");
            _xmla = _xmla.Replace("msprop_DbTableName", "msprop:DbTableName");
            _xmla = _xmla.Replace("msprop_TableType", "msprop:TableType");
            _xmla = _xmla.Replace("msprop_DbColumnName", "msprop:DbColumnName");
            //prefixy
            _xmla = _xmla.Replace("_xmlns", "xmlns");
            _xmla = _xmla.Replace("xmlns_msdata", "xmlns:msdata");
            _xmla = _xmla.Replace("xmlns_msprop", "xmlns:msprop");
            _xmla = _xmla.Replace("xmlns_xsd", "xmlns:xsd");
            _xmla = _xmla.Replace("xmlns_xsi", "xmlns:xsi");
            _xmla = _xmla.Replace("xmlns_xs", "xmlns:xs");
            _xmla = _xmla.Replace("xmlns_ddl2", "xmlns:ddl2");
            _xmla = _xmla.Replace("xmlns_ddl2_2", "xmlns:ddl2_2");
            _xmla = _xmla.Replace("xmlns_ddl100_100", "xmlns:ddl100_100");
            _xmla = _xmla.Replace("xmlns_ddl200", "xmlns:ddl200");
            _xmla = _xmla.Replace("xmlns_ddl200_200", "xmlns:ddl200_200");
            //typ
            _xmla = _xmla.Replace("xsi_type", "xsi:type");
            //diffgram
            _xmla = _xmla.Replace("diffgr_diffgram", "diffgr:diffgram");
            _xmla = _xmla.Replace("xmlns_diffgr", "xmlns:diffgr");
            //ciągi połączeń
            _xmla = _xmla.Replace("_connectionString_", "Provider=SQLNCLI10;Data Source= " + Administrator.WaproAdmin.Parametry.Server + " ;Persist Security Info=True;User ID=waproking;Password = YOUR_DB_PASSWORD;Initial Catalog=" + Administrator.WaproAdmin.Parametry.Database);
            return _xmla;
        }
    }
}
