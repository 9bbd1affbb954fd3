/*
 * Saves either editor text or CSV content, with all the work done in the constructor. When content
 * is empty it writes syn.Text in Encoding.Default, straight to sciezka when that is given,
 * otherwise to the path chosen in a .sql save dialog. When content is set it always shows a .csv
 * save dialog and writes content there.
 */
namespace WpfApplication3
{
    using System.IO;
    using System.Text;
    using System.Windows;
    using ActiproSoftware.Windows.Controls.SyntaxEditor;
    using Microsoft.Win32;

    /// <summary>
    /// Zapis do pliku.
    /// </summary>
    class SaveToFile
    {
        /// <summary>
        /// Utworzenie klasy SaveToFile.
        /// </summary>
        /// <param name="Filename"></param>
        /// <param name="sciezka"></param>
        /// <param name="syn"></param>
        /// <param name="content"></param>
        public SaveToFile(string Filename, string sciezka, SyntaxEditor syn = null, string content="")
        {
            // method for saving file
            SaveFileDialog saveFile = new SaveFileDialog();
            // The name suggested in the dialog. It is not used when sciezka is given.
            saveFile.FileName = Filename;
         

            // An empty content selects the editor branch, so saving an empty CSV string also ends
            // up here and needs syn.
            if (content == "")
            {
                saveFile.Filter = "SQL files (*.sql)|*.sql|All files (*.*)|*.*";
                if (sciezka != "")
                {
                    
                    // syn must be non-null in this branch. The null default of syn only works when
                    // content is set.
                    File.WriteAllText(sciezka, syn.Text, Encoding.Default);
                }
                else
                {
                    
                    // If the dialog is cancelled, nothing is written.
                    if (saveFile.ShowDialog() == true)
                    {
                        string sciezka_win = saveFile.FileName;
                        File.WriteAllText(sciezka_win, syn.Text, Encoding.Default);
                    }
                }
            }
            else
            {
                saveFile.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";

                if (saveFile.ShowDialog() == true)
                {
                    string sciezka_win = saveFile.FileName;
                    // WriteAllText replaces an existing file, and writes
                    // UTF-8 without a BOM.
                    File.WriteAllText(sciezka_win, content);
                }

            }
          
        }
    }
}
