/*
 * Writes the command text to the Windows Application event log under a fixed source name, as an
 * Information entry with event ID 101 and category 1. Any failure is silently ignored by the empty
 * catch, such as an unregistered source or missing rights.
 */
namespace WpfApplication3
{
    using System.Diagnostics;

    class SaveToEventLog
    { 
        /// <summary>
        /// Utworzenie klasy SaveToEventLog.
        /// </summary>
        /// <param name="command">Wykonana komenda.</param>
        public SaveToEventLog(string command)
        { 

            try
            {
                using (EventLog eventLog = new EventLog("Application"))
                {
                    eventLog.Source = "RALSAVEL SQL Klient";
                    eventLog.WriteEntry(command, EventLogEntryType.Information, 101, (short)1);
                }
            }
            catch { }
 
        
        
        }
    }
}
