// Stand-in for Actipro SyntaxEditor (WPF) / Actipro Text: search options, pattern providers and the view's searcher.
using System;
using System.Text.RegularExpressions;
using ActiproSoftware.Text.Searching;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace ActiproSoftware.Text.Searching
{
    public interface ISearchPatternProvider
    {
        string GetPattern(string findText);
    }

    public interface ISearchResultSet
    {
    }

    public static class SearchPatternProviders
    {
        public static readonly ISearchPatternProvider Normal = new NormalPatternProvider();

        private class NormalPatternProvider : ISearchPatternProvider
        {
            public string GetPattern(string findText)
            {
                return Regex.Escape(findText);
            }
        }
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Implementation
{
    public class EditorSearchOptions
    {
        public string FindText { get; set; }

        public ISearchPatternProvider PatternProvider { get; set; }
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    public class EditorSearcher
    {
        private readonly SyntaxEditor editor;

        public EditorSearcher(SyntaxEditor editor)
        {
            this.editor = editor;
        }

        // Finds the next match after the selection, ignoring case, wrapping to the start; the match is selected.
        public ISearchResultSet FindNext(EditorSearchOptions options)
        {
            if (string.IsNullOrEmpty(options.FindText))
                return new SearchResultSet(-1, 0);
            ISearchPatternProvider provider = options.PatternProvider ?? SearchPatternProviders.Normal;
            Regex regex = new Regex(provider.GetPattern(options.FindText), RegexOptions.IgnoreCase);
            string text = editor.Text;
            Match match = regex.Match(text, Math.Min(editor.SelectionStart + editor.SelectionLength, text.Length));
            if (!match.Success)
                match = regex.Match(text);
            if (!match.Success)
                return new SearchResultSet(-1, 0);
            editor.Select(match.Index, match.Length);
            return new SearchResultSet(match.Index, match.Length);
        }

        private class SearchResultSet : ISearchResultSet
        {
            public readonly int Offset;
            public readonly int Length;

            public SearchResultSet(int offset, int length)
            {
                Offset = offset;
                Length = length;
            }
        }
    }
}
