using System;
using System.IO;

namespace PELSANIA.RALSAVEL.ANALIZY {

    public static class FileInfoEx {

        /// <summary>
        /// Check if a file is locked
        /// </summary>
        /// <param name="file">A reference to the file to be checked</param>
        public static bool IsLocked(this System.IO.FileInfo file) {
            try {
                using (System.IO.FileStream stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None)) {
                    stream.Close();
                }
            }
            catch (IOException ex) {
                // An IOException for a sharing or lock violation, or whose message contains this
                // Polish phrase, counts as locked. Any other IOException falls through to false.
                int errorCode = System.Runtime.InteropServices.Marshal.GetHRForException(ex) & 0xFFFF;
                if (errorCode == 32 || errorCode == 33 || ex.Message.IndexOf("dostępu do pliku") != -1) {
                    return true;
                }
            }
            return false;
        }
    }
}
