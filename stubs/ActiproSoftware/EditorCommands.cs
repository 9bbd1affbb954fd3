// Stand-in for Actipro SyntaxEditor (WPF): the editor commands, mapped onto WPF's own text commands.
using System.Windows.Documents;
using System.Windows.Input;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    public static class EditorCommands
    {
        public static RoutedUICommand Undo { get { return ApplicationCommands.Undo; } }

        public static RoutedUICommand Redo { get { return ApplicationCommands.Redo; } }

        public static RoutedUICommand CutToClipboard { get { return ApplicationCommands.Cut; } }

        public static RoutedUICommand CopyToClipboard { get { return ApplicationCommands.Copy; } }

        public static RoutedUICommand PasteFromClipboard { get { return ApplicationCommands.Paste; } }

        public static RoutedUICommand Delete { get { return EditingCommands.Delete; } }

        public static RoutedUICommand SelectAll { get { return ApplicationCommands.SelectAll; } }

        public static RoutedUICommand Find { get { return ApplicationCommands.Find; } }
    }
}
