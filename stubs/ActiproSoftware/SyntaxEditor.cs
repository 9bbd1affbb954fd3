// Stand-in for Actipro SyntaxEditor (WPF): the editor control, its view and document, on WPF's TextBox.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    public enum WordWrapMode
    {
        None,
        Word
    }

    public class SyntaxEditor : TextBox
    {
        private WordWrapMode wordWrapMode;

        public SyntaxEditor()
        {
            AcceptsReturn = true;
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            IsInactiveSelectionHighlightEnabled = true;
            ActiveView = new EditorView(this);
            Document = new EditorDocument();
            WordWrapMode = WordWrapMode.None;
            // Find looks for the next occurrence of the selected text; the other editor commands are WPF's own, handled by TextBox.
            CommandBindings.Add(new CommandBinding(EditorCommands.Find,
                (sender, e) => ActiveView.Searcher.FindNext(new EditorSearchOptions { FindText = SelectedText })));
        }

        public EditorView ActiveView { get; private set; }

        public EditorDocument Document { get; private set; }

        /// <summary>
        /// Only stored in this stub, so no line-number margin appears, unlike Actipro's editor,
        /// which shows one when this is true.
        /// </summary>
        public bool IsLineNumberMarginVisible { get; set; }

        public bool CanSplitHorizontally { get; set; }

        public WordWrapMode WordWrapMode
        {
            get { return wordWrapMode; }
            set
            {
                wordWrapMode = value;
                TextWrapping = value == WordWrapMode.Word ? TextWrapping.Wrap : TextWrapping.NoWrap;
            }
        }
    }

    public class EditorView
    {
        private readonly SyntaxEditor editor;

        public EditorView(SyntaxEditor editor)
        {
            this.editor = editor;
            Searcher = new EditorSearcher(editor);
        }

        public string SelectedText
        {
            get { return editor.SelectedText; }
        }

        public EditorSearcher Searcher { get; private set; }
    }

    public class EditorDocument
    {
        /// <summary>
        /// Only stored in this stub, so no syntax highlighting follows, unlike Actipro, where the
        /// language drives highlighting.
        /// </summary>
        public ISyntaxLanguage Language { get; set; }
    }
}
