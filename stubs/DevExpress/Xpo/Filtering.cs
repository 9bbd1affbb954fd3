// Stand-in for DevExpress.Data.Filtering (CriteriaOperator, OperandValue): criteria text is parsed into tokens and turned into a parameterised SQL WHERE clause.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator
    {
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            if (string.IsNullOrWhiteSpace(criteria))
                return null;
            return new ParsedCriteria(criteria, parameters);
        }

        // Appends the values to the list and returns SQL with @p<index> placeholders.
        internal abstract string ToSql(List<object> values);
    }

    public class OperandValue : CriteriaOperator
    {
        public OperandValue() { }

        public OperandValue(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        internal override string ToSql(List<object> values)
        {
            values.Add(Value ?? DBNull.Value);
            return "@p" + (values.Count - 1);
        }

        /// <summary>
        /// This gives the bare invariant-culture text of the value, while XPO writes values in
        /// criteria syntax, so a string comes out quoted there.
        /// </summary>
        public override string ToString()
        {
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }
    }

    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; set; }

        internal override string ToSql(List<object> values)
        {
            return "[" + PropertyName + "]";
        }

        public override string ToString()
        {
            return "[" + PropertyName + "]";
        }
    }

    internal sealed class ParsedCriteria : CriteriaOperator
    {
        private readonly string text;
        private readonly List<string> tokens = new List<string>();
        private readonly List<object> literals = new List<object>();

        // Each token is "c:Name" (column), "v:<index>" (value), "k:WORD" (keyword) or an operator.
        public ParsedCriteria(string text, object[] parameters)
        {
            this.text = text;
            int i = 0, positional = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '[')
                {
                    int end = text.IndexOf(']', i);
                    if (end < 0) throw new FormatException("Brak ']' w kryterium: " + text);
                    tokens.Add("c:" + text.Substring(i + 1, end - i - 1));
                    i = end + 1;
                }
                else if (c == '\'')
                {
                    StringBuilder sb = new StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= text.Length) throw new FormatException("Niezamknięty tekst w kryterium: " + text);
                        if (text[i] == '\'')
                        {
                            if (i + 1 < text.Length && text[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(text[i++]);
                    }
                    AddValue(sb.ToString());
                }
                else if (c == '#')
                {
                    int end = text.IndexOf('#', i + 1);
                    if (end < 0) throw new FormatException("Brak '#' w kryterium: " + text);
                    AddValue(DateTime.Parse(text.Substring(i + 1, end - i - 1), CultureInfo.InvariantCulture));
                    i = end + 1;
                }
                else if (char.IsDigit(c))
                {
                    int start = i;
                    while (i < text.Length && (char.IsDigit(text[i]) || text[i] == '.')) i++;
                    string number = text.Substring(start, i - start);
                    char suffix = i < text.Length && char.IsLetter(text[i]) ? char.ToLowerInvariant(text[i++]) : ' ';
                    AddValue(Number(number, suffix));
                }
                else if (c == '?')
                {
                    AddValue(parameters != null && positional < parameters.Length ? parameters[positional] : null);
                    positional++;
                    i++;
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    int start = i;
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '.')) i++;
                    string word = text.Substring(start, i - start);
                    switch (word.ToUpperInvariant())
                    {
                        case "AND": case "OR": case "NOT": case "IS": case "NULL": case "IN": case "LIKE": case "BETWEEN":
                            tokens.Add("k:" + word.ToUpperInvariant());
                            break;
                        case "TRUE": AddValue(true); break;
                        case "FALSE": AddValue(false); break;
                        // Any other word, including a function name such as StartsWith or
                        // Contains, becomes a column here, whereas XPO's parser recognises its
                        // criteria functions.
                        default: tokens.Add("c:" + word); break;
                    }
                }
                else
                {
                    string two = i + 1 < text.Length ? text.Substring(i, 2) : null;
                    if (two == "==" || two == "!=" || two == "<>" || two == "<=" || two == ">=" || two == "&&" || two == "||")
                    {
                        tokens.Add(two);
                        i += 2;
                    }
                    else if ("=<>()+-*/%,!".IndexOf(c) >= 0)
                    {
                        tokens.Add(c.ToString());
                        i++;
                    }
                    else
                        throw new FormatException($"Nieznany znak '{c}' w kryterium: {text}");
                }
            }
        }

        private void AddValue(object value)
        {
            tokens.Add("v:" + literals.Count);
            literals.Add(value);
        }

        private static object Number(string number, char suffix)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            switch (suffix)
            {
                case 'b': return byte.Parse(number, ci);
                case 's': return short.Parse(number, ci);
                case 'l': return long.Parse(number, ci);
                case 'm': return decimal.Parse(number, ci);
                case 'f': return float.Parse(number, ci);
                case 'd': return double.Parse(number, ci);
                default: return number.Contains(".") ? (object)double.Parse(number, ci) : int.Parse(number, ci);
            }
        }

        internal override string ToSql(List<object> values)
        {
            StringBuilder sql = new StringBuilder();
            // Between(a, b) becomes BETWEEN a AND b: the comma and the closing bracket at its depth are rewritten.
            Stack<bool> between = new Stack<bool>();
            bool afterBetween = false;
            foreach (string t in tokens)
            {
                string part;
                if (t.StartsWith("c:")) part = "[" + t.Substring(2) + "]";
                else if (t.StartsWith("v:"))
                {
                    object v = literals[int.Parse(t.Substring(2))];
                    values.Add(v ?? DBNull.Value);
                    part = "@p" + (values.Count - 1);
                }
                else if (t.StartsWith("k:")) part = t.Substring(2);
                else if (t == "==") part = "=";
                else if (t == "!=") part = "<>";
                else if (t == "&&") part = "AND";
                else if (t == "||") part = "OR";
                else if (t == "!") part = "NOT";
                else if (t == "(") { between.Push(afterBetween); part = afterBetween ? "" : "("; }
                else if (t == ")") part = between.Count > 0 && between.Pop() ? "" : ")";
                else if (t == ",") part = between.Count > 0 && between.Peek() ? "AND" : ",";
                else part = t;
                afterBetween = t == "k:BETWEEN";
                if (part.Length > 0)
                    sql.Append(sql.Length > 0 ? " " : "").Append(part);
            }
            return sql.ToString();
        }

        /// <summary>
        /// Gives back the text exactly as it was passed in; XPO rebuilds criteria text from its
        /// operator tree, so spacing and literal forms can differ there.
        /// </summary>
        public override string ToString()
        {
            return text;
        }
    }
}
