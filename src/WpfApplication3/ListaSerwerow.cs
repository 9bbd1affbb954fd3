/*
 * Builds the list of SQL Server instances offered for connection. It enumerates network data
 * sources and keeps only those whose ServerName equals this machine's name, and "localhost" is
 * always added as the last item.
 */
namespace WpfApplication3
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Sql;

    class ListaSerwerow
    {
        /// <summary>
        /// Lista serwerów
        /// </summary>
        /// <returns></returns>
        public List<string> Serwery()
        {
            string computer = Environment.MachineName;
            // GetDataSources blocks while it waits for replies from instances on the network, and
            // the rows it returns can vary between calls.
            DataTable dt = SqlDataSourceEnumerator.Instance.GetDataSources();
            List<string> serwery = new List<string>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
               
                    // The == comparison is ordinal and case-sensitive, so a name reported in a
                    // different case is skipped.
                    if (computer == dt.Rows[i]["ServerName"].ToString() )
                    {
                        // A default instance has DBNull in InstanceName, so the string test picks
                        // out named instances. Machine PC1 with SQLEXPRESS gives "PC1\SQLEXPRESS",
                        // and a default instance gives "PC1".
                        if (dt.Rows[i]["InstanceName"] is string)
                        {
                            serwery.Add(dt.Rows[i]["ServerName"]?.ToString() + "\\" + dt.Rows[i]["InstanceName"]?.ToString());
                        }
                        else
                        {
                            serwery.Add(dt.Rows[i]["ServerName"]?.ToString() ?? "");
                        }
                     
                        
                    }
                





            }
            serwery.Add("localhost");
            return serwery;
        }

    }
}
