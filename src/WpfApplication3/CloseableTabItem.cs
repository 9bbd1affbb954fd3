/*
 * Tab item whose header carries a close button. On a click it stores its own index in the static
 * nrzakladki and raises SprawdzZawartoscZakladki, whose handler is expected to set the static
 * zawartosc. If zawartosc is true, an OknoWiadomosc asks Yes/No/Cancel and WykonajEventWiadomosc
 * handles the answer; otherwise the tab is removed at once. Saving itself is left to the
 * ZapiszDoPliku subscriber.
 */
namespace WpfApplication3
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using SQL_Management;
    using TelveMex;

    /// <summary>
    /// The closeable tab item.
    /// </summary>
    public class CloseableTabItem : TabItem
    {
        /// <summary>
        /// Statics shared by all tabs. The close handler sets them just before reading them, so
        /// their values only concern the tab currently being closed.
        /// </summary>
        public static bool zawartosc;
        public static int nrzakladki; //przechowuje nr zakladki w jakijej wystąpiło zdarzenie
        public delegate void ZapiszPlik();
        public event ZapiszPlik ZapiszDoPliku;
        public delegate void SprawdzZawartosc();
        public event SprawdzZawartosc SprawdzZawartoscZakladki;
        /// <summary>
        /// Wykonuje funkcję zapisu zawartości poprzez Event wywoływany w klasie tj.CloseableTabItem
        /// </summary>
        /// <returns></returns>
        public bool WykonajEventWiadomosc()
        {
            ItemsControl parent = this.Parent as ItemsControl;
            // Yes saves and then removes the tab, No only removes it, and Cancel or any other
            // value leaves it open. Every branch returns false.
            string x = OknoWiadomosc.WiadomoscZwrotna;
            if (x == "Tak")
            {
                // Saving runs while the tab is still in its parent. SaveFile saves the selected
                // tab, so this tab is selected first.
                IsSelected = true;
                ZapiszDoPliku();
                parent.Items.Remove(this);
                return false;
            }
            else
                if (x == "Nie"){ parent.Items.Remove(this);}
               
            return false;
        }

        public void SetHeader(UIElement header)
        {
            DockPanel panel = new DockPanel();
            panel.Children.Add(header);
            TabCloseButton closeTabButton = new TabCloseButton();
            closeTabButton.Height = 18;
            closeTabButton.Width = 18;
            closeTabButton.Click += (sender, e) =>
            {
                ItemsControl parent = this.Parent as ItemsControl;
                // The index is stored before the event is raised, so the handler knows which tab
                // to check.
                nrzakladki = parent.Items.IndexOf(this);
                SprawdzZawartoscZakladki();
                if (zawartosc == true )
                {
                    OknoWiadomosc wiadomosc = new OknoWiadomosc();
                    wiadomosc.Show();
                    // Hides the two-button panel and shows the three-button one, so Cancel is
                    // offered.
                    wiadomosc.TAKNIE.Visibility = Visibility.Hidden;
                    wiadomosc.TAKNIEANULUJ.Visibility = Visibility.Visible;
                    // The window is modeless and the subscription is added after Show. The click
                    // handler returns at once, and the answer arrives later through the event.
                    wiadomosc.EventWiadomosc += new OknoWiadomosc.DelegateWiadomosc(WykonajEventWiadomosc);

                }
                else
                {
                    parent.Items.Remove(this);
                }
                    
            };
            panel.Children.Add(closeTabButton);
            this.Header = panel;
        }

    }
}
