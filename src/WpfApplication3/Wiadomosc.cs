/*
 * Wraps WPF MessageBox calls and reports whether the user answered Yes. The constructor with
 * parameters shows a dialog at once and discards the answer. The parameterless constructor is for
 * calling the methods, whose defaults give an information or warning box with Yes/No buttons.
 */
using System.Windows;

namespace WpfApplication3
{
    class Wiadomosc
    {
        public Wiadomosc(string tekst, string tytul, MessageBoxButton button, MessageBoxImage image)
        {
            Przeslij_wiadomosc(tekst, tytul, button, image);
        }

        public Wiadomosc()
        {
        }

        public bool Przeslij_wiadomosc(string tekst, string tytul, MessageBoxButton button, MessageBoxImage image)
        {
            
            // Returns true only for Yes; No, Cancel, OK or closing the box give false, so with
            // OK-only buttons the result is always false.
            MessageBoxResult messageBoxResult = MessageBox.Show(tekst, tytul, button, image);
            if (messageBoxResult == MessageBoxResult.Yes)
            {
                
                return true;
            }
            else
            {
                
                return false;
            }
        }

        /// <summary>
        /// Behaves like Przeslij_wiadomosc except for its defaults: the "Informacja" title, Yes/No
        /// buttons and the asterisk icon.
        /// </summary>
        public bool Przeslij_informacje(string tekst, string tytul = "Informacja", MessageBoxButton button = MessageBoxButton.YesNo, MessageBoxImage image = MessageBoxImage.Asterisk)
        {
            MessageBoxResult messageBoxResult = MessageBox.Show(tekst, tytul, button, image);
            if (messageBoxResult == MessageBoxResult.Yes)
            {

                return true;
            }
            else
            {

                return false;
            }
            
        }

        public bool Przeslij_ostrzezenie(string tekst, string tytul = "Ostrzeżenie", MessageBoxButton button = MessageBoxButton.YesNo, MessageBoxImage image = MessageBoxImage.Exclamation)
        {

            MessageBoxResult messageBoxResult = MessageBox.Show(tekst, tytul, button, image);
            if(messageBoxResult == MessageBoxResult.Yes)
            {
                return true;
            }
            else
            {
                return false;
            }
            
        }

    }
}
