/*
 * Opens a SQL file into a SyntaxEditor in two steps: a constructor picks the file, and zawartosc
 * then reads it into the editor. The parameterless constructor shows an open-file dialog. The
 * string constructor takes a path, falls back to the executable's folder for a bare file name, and
 * sets parametr so zawartosc reads Plik_sciezka instead of the dialog's file. Plik holds the name
 * to display, which is "SQL Query1" when the file is not found. Before each read,
 * DetectFileEncoding chooses between UTF-8 and code page 1250.
 */
namespace WpfApplication3
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using ActiproSoftware.Windows.Controls.SyntaxEditor;
    using Microsoft.Win32;
    using TelveMex;

    class OpenFromFile
    {
        /// <summary>
        /// openFileDialog is set only by the parameterless constructor, and zawartosc reads it only
        /// when parametr is false.
        /// </summary>
        private OpenFileDialog openFileDialog;
        private string Plik_sciezka;
        private string path;
        /// <summary>
        /// Set to true only at the end of the string constructor. It decides which path zawartosc
        /// reads.
        /// </summary>
        private bool parametr = false;
        public string pelna_sciezka;
     public string Plik {get;set;}

     public OpenFromFile()
     {
         openFileDialog = new Microsoft.Win32.OpenFileDialog();
         openFileDialog.Filter = "SQL files (*.sql)|*.sql|All files (*.*)|*.*";
         // ShowDialog returns false when the dialog is cancelled. In that case pelna_sciezka, Plik
         // and Plik_sciezka all stay null.
         Nullable<bool> result = openFileDialog.ShowDialog();

         
         // Process open file dialog box results
         if (result == true)
         {
             // Open document
             pelna_sciezka=openFileDialog.FileName;
               // This local Plik hides the property of the same name, and filename copies its
               // value into the property.
               string Plik = System.IO.Path.GetFileName(openFileDialog.FileName);
               Plik_sciezka = Plik;
               filename(Convert.ToString(Plik));

         }
        


          
     }


       
       public OpenFromFile (string file)
     {
           string assemblyFolder = "";
           string plik = System.IO.Path.GetFileName(file);
         try
         {
           // A relative path is checked against the process's current directory first.
           if (File.Exists(file))
             {
                 filename(Convert.ToString(plik));
                  Plik_sciezka = file;
             }
             else
             {
                 assemblyFolder = System.Reflection.Assembly.GetExecutingAssembly().Location;
                 assemblyFolder = System.IO.Path.GetDirectoryName(assemblyFolder);
                 
                 // A path with a backslash is not retried. A missing "C:\q\a.sql" shows the
                 // message at once, while a missing bare "a.sql" is then looked up as <exe
                 // folder>\a.sql.
                 if (file.Contains("\\"))
                 {
                     filename("SQL Query1");
                     Wiadomosc wiad_o_pliku = new Wiadomosc("Brak pliku wskazanego jako parametr '" + file + "'", "Informacja", MessageBoxButton.OK, MessageBoxImage.Information);
                 }
                 else
                 {
                     assemblyFolder = assemblyFolder + "\\" + plik;
                     if (File.Exists(assemblyFolder))
                     {
                         filename(Convert.ToString(plik));
                         Plik_sciezka = assemblyFolder;
                     }
                     else
                     {
                         filename("SQL Query1");
                         Wiadomosc wiad_o_pliku = new Wiadomosc("Brak pliku wskazanego jako parametr '" + file + "'", "Informacja", MessageBoxButton.OK, MessageBoxImage.Information);
                     }
                 }




             }
           
         }
         catch (Exception e)
         {
             // The full exception text is shown. path and parametr are still set afterwards,
             // because they follow the try block.
             MessageBox.Show(Convert.ToString(e));
         }
            path = file;
            parametr = true;
     }

     public string DetectFileEncoding(Stream fileStream)
     {

         // Exception fallbacks make an invalid UTF-8 byte sequence throw, instead of decoding it
         // to a replacement character. That throw is what signals a non-UTF-8 file.
         var Utf8EncodingVerifier = Encoding.GetEncoding("utf-8", new EncoderExceptionFallback(), new DecoderExceptionFallback());

         // leaveOpen keeps fileStream usable after this reader is disposed, so the caller can read
         // it again. BOM detection can also switch CurrentEncoding to UTF-16 or UTF-32.
         using (StreamReader sr =
                                     new StreamReader(fileStream, Utf8EncodingVerifier,
                                          detectEncodingFromByteOrderMarks: true, leaveOpen: true, bufferSize: 1024))
         {
             string detectedEncoding;
             // The whole file is read only to validate it. Any decoding error yields "1250", the
             // one value the callers test for.
             try
             {


                 while (!sr.EndOfStream)
                 {
                     var line = sr.ReadLine();
                 }
                 // BodyName gives names such as "utf-8". Callers treat any value other than "1250"
                 // as UTF-8.
                 detectedEncoding = sr.CurrentEncoding.BodyName;
             }

             catch (Exception ex)
             {
                 // Failed to decode the file using the BOM/UT8.  
                 // Assume it's local ANSI  
                 detectedEncoding = "1250";
             }

             // Rewind the stream  
             fileStream.Seek(0, SeekOrigin.Begin);

             // The stream was rewound to byte 0 before returning, so the caller's reader starts
             // from the beginning and sees any BOM again.
             return detectedEncoding;
         }
     }
  
     /// <summary>
     /// Otworzenie zawartości z pliku SQL.
     /// </summary>
     /// <param name="syn"></param>
     public void zawartosc(SyntaxEditor syn)
     {
         if (parametr == false)
         {
             if (File.Exists(openFileDialog.FileName))
             {
                 // Open document

                 FileStream fs = new FileStream(@openFileDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                     // Only the exact string "1250" selects code page 1250. A file with a UTF-16
                     // BOM still gets a UTF-8 reader here, but that StreamReader's default BOM
                     // detection switches it to UTF-16.
                     string typ_kodowania = DetectFileEncoding(fs);
                     StreamReader reader;
                     if (typ_kodowania == "1250")
                         { 
                         reader = new StreamReader(fs, Encoding.GetEncoding(1250));
                          }
                      else
                          { 
                          reader = new StreamReader(fs, Encoding.UTF8);
                          }
                                   
                   syn.Text = reader.ReadToEnd(); //wypisuje zawartosc
                
                 // Closing fs closes the file. The reader is not closed separately, since it only
                 // wraps this stream.
                 fs.Close();
             }
           
            
         }
         else
         {
             // Plik_sciezka is the path given to the string constructor, or the executable-folder
             // path, or null when neither file existed. A null makes File.Exists false, so the
             // message is shown.
             if (File.Exists(Plik_sciezka))
             {
                 try
                 {

                     FileStream fs = new FileStream(@Plik_sciezka, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                     string typ_kodowania = DetectFileEncoding(fs);
                     StreamReader reader;
                     if (typ_kodowania == "1250")
                     {
                         reader = new StreamReader(fs, Encoding.GetEncoding(1250));
                     }
                     else
                     {
                         reader = new StreamReader(fs, Encoding.UTF8);
                     }

                     syn.Text = reader.ReadToEnd(); //wypisuje zawartosc
                     fs.Close();
                 }
                 catch (Exception e)
                 {
                     // On a read failure, the stored path is retried relative to the executable's
                     // folder. Only if that file is missing is the original exception shown.
                     string assemblyFolder = System.Reflection.Assembly.GetExecutingAssembly().Location;
                     assemblyFolder = System.IO.Path.GetDirectoryName(assemblyFolder);
                     assemblyFolder = assemblyFolder + "\\" + Plik_sciezka;
                     if (File.Exists(assemblyFolder))
                     {
                         FileStream fs = new FileStream(@assemblyFolder, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                         string typ_kodowania = DetectFileEncoding(fs);
                         StreamReader reader;
                         if (typ_kodowania == "1250")
                         {
                             reader = new StreamReader(fs, Encoding.GetEncoding(1250));
                         }
                         else
                         {
                             reader = new StreamReader(fs, Encoding.UTF8);
                         }
                         syn.Text = reader.ReadToEnd(); //wypisuje zawartosc
                         fs.Close();
                     }
                     else
                     {
                         MessageBox.Show(Convert.ToString(e));
                     }

                 }
             }
             else
             {
                 // Shown when Plik_sciezka does not name an existing file.
                 Wiadomosc wiad_o_pliku = new Wiadomosc();
                 wiad_o_pliku.Przeslij_informacje("Brak pliku we wskazanej lokalizacji", "Informacja", MessageBoxButton.OK, MessageBoxImage.Information);
             }
         }
     }
     /// <summary>
     ///  Pobiera nazwa pliku z pełnej ścieżki.
     /// </summary>
     /// <param name="file"></param>
     /// <returns></returns>
     public string filename(string file)
     {
         // Stores its argument unchanged. Callers pass a name already taken from the path, or the
         // default "SQL Query1".
         this.Plik = file;

         return Plik;
     }
    }
}
