/*
 * A WPF Button showing "x", with no padding, a small left margin and a close-tab tooltip, all set
 * in its constructor.
 */
namespace WpfApplication3
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Przycisk zamykania zakładki.
    /// </summary>
    public class TabCloseButton : Button
    {
        public TabCloseButton()
        {
            Content = "x";
            Padding = new Thickness(0);
            Margin = new Thickness(4, 0, 0, 0);
            ToolTip = "Zamknij zakładkę";
        }
    }
}
