/*
 * Routes unhandled exceptions from WinForms UI threads and from the AppDomain to Show. Show logs
 * the full exception and displays a short message, through ShowMessage when it is set and through
 * a MessageBox otherwise. SaveToEventLog writes each entry to Trace and appends it to a log file
 * under local application data, creating the folder when needed. A failed file write is reported
 * only to Trace.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.RD.Base
{
    /// <summary>
    /// Obsługa nieprzechwyconych wyjątków i dziennik zdarzeń aplikacji (plik w folderze użytkownika,
    /// bo poza Windows nie ma dziennika zdarzeń systemu).
    /// </summary>
    public static class HandleException
    {
        public delegate DialogResult ShowMessageDelegate(string text);

        public static ShowMessageDelegate ShowMessage { get; set; }

        /// <summary>
        /// Tekst dopisywany do każdego kolejnego wpisu dziennika.
        /// </summary>
        public static string LogEventAppendInfo { get; set; }

        public static string LogFilePath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                    "PELSANIA", "RALSAVEL", "Analizy.log");
            }
        }

        private static bool registered;

        public static void Register(UnhandledExceptionMode mode)
        {
            // Only the first call has any effect; a later call with another mode is ignored.
            if (registered)
                return;
            registered = true;
            // Must run before the application creates its first window, or WinForms throws
            // InvalidOperationException.
            Application.SetUnhandledExceptionMode(mode);
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Show(e.Exception);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // A thrown object that is not an Exception is neither logged nor shown.
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
                Show(ex);
        }

        public static void Show(Exception ex)
        {
            SaveToEventLog(ex.ToString(), EventLogEntryType.Error);
            string text = "Wystąpił nieoczekiwany błąd:\n" + ex.Message;
            if (ShowMessage != null)
                ShowMessage(text);
            else
                MessageBox.Show(text);
        }

        public static void SaveToEventLog(string message, EventLogEntryType type)
        {
            // The time is local, and the type is written by its enum name, giving for example
            // "[Error]".
            string entry = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{type}] {message}";
            // The extra text is added after a line break to every entry while it is set.
            if (!string.IsNullOrEmpty(LogEventAppendInfo))
                entry += "\n" + LogEventAppendInfo;
            Trace.WriteLine(entry);
            try
            {
                string path = LogFilePath;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.AppendAllText(path, entry + Environment.NewLine);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Nie można zapisać dziennika: " + ex.Message);
            }
        }
    }
}
