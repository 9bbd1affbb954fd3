/*
 * Yes/No/Cancel question window, with default text asking whether to save a changed tab. Each
 * button stores its answer as "Tak", "Nie" or "Anuluj" in the static WiadomoscZwrotna, invokes
 * EventWiadomosc so the subscriber can read that answer, and then closes the window. The nested
 * IconHelper removes the title-bar icon through Win32 calls, and the login window also uses it in
 * its OnSourceInitialized.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using GalriTo.Properties;

namespace TelveMex
{
   /// <summary>
   /// Okno wiadomości.
   /// </summary>
    public partial class OknoWiadomosc : Window
    {
        /// <summary>
        /// Klasa służąca do ukrywania ikonki okna.
        /// </summary>
        public static class IconHelper 
        {
            /// <summary>
            /// Win32 window-style calls made through P/Invoke from user32.dll.
            /// </summary>
            [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
            private static extern int GetWindowLong(IntPtr hwnd, int index);

            [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
            private static extern int SetWindowLong(IntPtr hwnd, int index, int value);

            [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
            private static extern bool SetWindowPos(IntPtr hwnd, IntPtr hwndInsertAfter, int x, int y, int width, int height, uint flags);

            [DllImport("user32.dll", EntryPoint = "SendMessage")]
            private static extern IntPtr SendMessage(IntPtr hwnd, UInt32 msg, IntPtr wParam, IntPtr lParam);


            /// <summary>
            /// GWL_EXSTYLE selects the extended-style word. WS_EX_DLGMODALFRAME gives the dialog
            /// frame that Windows draws without an icon.
            /// </summary>
            private const int GWL_EXSTYLE = -20;
            private const int WS_EX_DLGMODALFRAME = 0x0001;

            /// <summary>
            /// With these SetWindowPos flags, position, size and Z-order stay as they are, and
            /// Windows only recomputes the frame so the changed style is drawn.
            /// </summary>
            private const int SWP_NOSIZE = 0x0001;
            private const int SWP_NOMOVE = 0x0002;
            private const int SWP_NOZORDER = 0x0004;
            private const int SWP_FRAMECHANGED = 0x0020;

            private const UInt32 WM_SETICON = 0x0080;


            /// <summary>
            /// Ukrywa ikonę okna.
            /// </summary>
            public static void RemoveIcon(Window window)
            {
                // Needs a created native window. Before OnSourceInitialized the handle is zero,
                // which is why both windows call this from that override.
                IntPtr hwnd = new System.Windows.Interop.WindowInteropHelper(window).Handle; 
                int extendedStyle = GetWindowLong(hwnd, GWL_EXSTYLE);
                // The new bit is ORed into the existing extended style, so all other style bits
                // are kept.
                SetWindowLong(hwnd, GWL_EXSTYLE, extendedStyle | WS_EX_DLGMODALFRAME);
                SetWindowPos(hwnd, IntPtr.Zero, 0, 0, 0, 0,
                             SWP_NOMOVE | SWP_NOSIZE | SWP_NOZORDER | SWP_FRAMECHANGED);
            }
        }

        /// <summary>
        /// Zwrotna wiadomość.
        /// </summary>
        /// <returns>
        /// TAK-wybrane tak
        /// NIE-wybrane nie
        /// ANULUJ-wybrane anuluj
        /// </returns>
        public static string WiadomoscZwrotna { get; set; }
        /// <summary>
        /// Handlers read the answer from WiadomoscZwrotna. The bool the delegate returns is ignored
        /// by Tak, Nie and Anuluj.
        /// </summary>
        public delegate bool DelegateWiadomosc();
        public event DelegateWiadomosc EventWiadomosc;



        /// <summary>
        /// Utworzenie okna wiadomości.
        /// </summary>
        public OknoWiadomosc()
        {
            InitializeComponent();
            // Sets the default question text. A caller can overwrite the labels after
            // construction.
            Rozpocznij();

        }

        /// <summary>
        /// Ustalanie wartości domyślnych.
        /// </summary>
        public void Rozpocznij()
        {
            Zawartosc1.Content = "Zawartość zamykanej zakładki uległa zmianie.";
            Zawartosc2.Content = "Czy chcesz zapisać wprowadzone zmiany?";
            Naglowek.Content = "RALSAVEL ERP Klient SQL: Pytanie";
        }

        private void ButtonTak_Click(object sender, RoutedEventArgs e)
        {
            Tak();
        }

        /// <summary>
        /// Wciśnięto przycisk TAK.
        /// </summary>
        public void Tak()
        {
            // The answer is stored before the event fires, so the handler sees it. It is static
            // and shared by every instance, so the last button pressed in any window wins.
            WiadomoscZwrotna = "Tak";
            EventWiadomosc();
            Close();
        }

        private void ButtonNie_Click(object sender, RoutedEventArgs e)
        {
            Nie();
        }

        /// <summary>
        /// Wciśnięto przycisk NIE.
        /// </summary>
        public void Nie()
        {
            WiadomoscZwrotna = "Nie";
            EventWiadomosc();
            Close();
        }

        private void ButtonAmuluj_Click(object sender, RoutedEventArgs e)
        {
            Anuluj();
        }

        /// <summary>
        /// Wciśnięto przycisk ANULUJ.
        /// </summary>
        public void Anuluj()
        {
            WiadomoscZwrotna = "Anuluj";
            EventWiadomosc();
            Close();
        }

        /// <summary>
        /// Ukrywa ikonkę okna.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            // Same icon removal as the login window, run once the native window exists.
            IconHelper.RemoveIcon(this);
        }

    }
}
