using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace OracleStandIn
{
    /// <summary>
    /// Oracle stand-in: rewrites a statement written for Oracle into what MariaDB in Oracle mode
    /// runs the same way, on its way to the database (OracleModeDriver):
    /// - outer joins written with (+) in the where clause become LEFT JOINs whose ON holds the
    ///   conditions that carry the (+) of that table;
    /// - date arithmetic: date +/- days gives a date, date - date gives days (with the fraction);
    /// - to_char goes to the stored function ora_to_char, which also formats numbers;
    /// - the alias of an insert's table is dropped; a one-table delete with an alias names it.
    /// A date is sysdate, to_date(...), a date parameter, trunc/decode/nvl of a date, or a column
    /// of a derived table that is one of these.
    /// </summary>
    public static class OracleSql
    {
        private class Tok
        {
            public string Space = " ";
            public string Text;
            public List<Tok> Group;          // the tokens between ( and ), for a ( ... ) token
            public bool IsDate;

            public bool Is(string word)
            {
                return Group == null && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
            }

            public bool IsWord
            {
                get { return Group == null && Text.Length > 0 && (char.IsLetter(Text[0]) || Text[0] == '_'); }
            }
        }

        private static readonly Regex Lexer = new Regex(
            @"\G(?<s>\s*)(?<t>'(?:[^']|'')*'|""[^""]*""|`[^`]*`|\(\s*\+\s*\)|[A-Za-z_][\w$#]*|[@:?][\w]*|\d+(?:\.\d+)?|\|\||<=|>=|<>|!=|.)",
            RegexOptions.Singleline);

        private static readonly string[] SetOperators = { "UNION", "MINUS", "INTERSECT" };

        private static readonly string[] ClauseWords = { "FROM", "WHERE", "GROUP", "ORDER", "HAVING", "CONNECT", "START", "FOR", "LIMIT" };

        /// <summary>
        /// Words and signs that end an operand of + and -.
        /// </summary>
        private static readonly string[] ExpressionBreaks = { "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "ON", "AS", "BY", "THEN",
            "WHEN", "ELSE", "END", "CASE", "IS", "IN", "BETWEEN", "LIKE", "SET", "VALUES", "HAVING", "GROUP", "ORDER", "UNION", "MINUS",
            "INTERSECT", "ALL", "DISTINCT", "JOIN", "LEFT", "CROSS", "INNER", "ASC", "DESC", "=", "<", ">", "<=", ">=", "<>", "!=", "||", ",", ";" };

        private static readonly string[] DateOfAnyArgument = { "DECODE", "NVL", "NVL2", "COALESCE", "GREATEST", "LEAST", "TRUNC" };

        /// <summary>
        /// The statement as MariaDB runs it; isDateParameter tells whether a parameter (@p0, ?)
        /// carries a date.
        /// </summary>
        public static string Rewrite(string sql, Func<string, bool> isDateParameter)
        {
            int pos = 0;
            List<Tok> tokens = Parse(sql, ref pos, isDateParameter);
            if (pos < sql.Length)
                return sql;
            InsertAlias(tokens);
            Statement(tokens);
            StringBuilder text = new StringBuilder();
            Render(tokens, text);
            return text.ToString();
        }

        private static List<Tok> Parse(string sql, ref int pos, Func<string, bool> isDateParameter)
        {
            List<Tok> list = new List<Tok>();
            Match m;
            while (pos < sql.Length && (m = Lexer.Match(sql, pos)).Success)
            {
                string text = m.Groups["t"].Value;
                if (text.Length == 0)
                    break;
                pos = m.Index + m.Length;
                if (text == ")")
                    return list;
                Tok tok = new Tok { Space = m.Groups["s"].Value, Text = text };
                if (text == "(")
                    tok.Group = Parse(sql, ref pos, isDateParameter);
                else if (text.StartsWith("(") && text.EndsWith(")"))
                    tok.Text = "(+)";
                else if ("@:?".IndexOf(text[0]) >= 0)
                    tok.IsDate = isDateParameter(text);
                // Oracle reads a number run into a word (visit_id = 1and ...) as two tokens; an
                // exponent (1e5) stays with its number.
                if (tok.Space.Length == 0 && tok.IsWord && list.Count > 0 && char.IsDigit(list[list.Count - 1].Text[0])
                    && !Regex.IsMatch(text, "^[eE][0-9]*$"))
                    tok.Space = " ";
                list.Add(tok);
            }
            return list;
        }

        private static void Render(List<Tok> tokens, StringBuilder text)
        {
            foreach (Tok tok in tokens)
            {
                text.Append(tok.Space);
                if (tok.Group == null)
                {
                    text.Append(tok.Text);
                    continue;
                }
                text.Append('(');
                Render(tok.Group, text);
                text.Append(')');
            }
        }

        private static Tok Raw(string text, bool isDate)
        {
            return new Tok { Text = text, IsDate = isDate };
        }

        private static string Text(IEnumerable<Tok> tokens)
        {
            StringBuilder text = new StringBuilder();
            Render(tokens.ToList(), text);
            return text.ToString().Trim();
        }

        private static List<List<Tok>> Split(List<Tok> tokens, Func<Tok, bool> isSeparator)
        {
            List<List<Tok>> parts = new List<List<Tok>> { new List<Tok>() };
            foreach (Tok tok in tokens)
            {
                if (isSeparator(tok))
                    parts.Add(new List<Tok>());
                else
                    parts[parts.Count - 1].Add(tok);
            }
            return parts;
        }

        private static bool IsQuery(List<Tok> tokens)
        {
            return tokens.Count > 0 && tokens[0].Is("SELECT");
        }

        /// <summary>
        /// A whole statement or the contents of a ( ... ): its queries, or an expression.
        /// </summary>
        private static void Statement(List<Tok> tokens, HashSet<string> dateColumns = null)
        {
            if (!tokens.Any(t => t.Is("SELECT")))
            {
                dateColumns = dateColumns ?? new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (Tok tok in tokens.Where(t => t.Group != null))
                    Statement(tok.Group, dateColumns);
                Expressions(tokens, dateColumns);
                return;
            }
            // Each query of a union in place: the list is rebuilt from its parts.
            List<Tok> rebuilt = new List<Tok>();
            int start = 0;
            for (int i = 0; i <= tokens.Count; i++)
            {
                if (i < tokens.Count && !SetOperators.Any(tokens[i].Is))
                    continue;
                List<Tok> part = tokens.GetRange(start, i - start);
                Query(part);
                rebuilt.AddRange(part);
                if (i < tokens.Count)
                {
                    rebuilt.Add(tokens[i]);
                    if (i + 1 < tokens.Count && tokens[i + 1].Is("ALL"))
                        rebuilt.Add(tokens[++i]);
                }
                start = i + 1;
            }
            tokens.Clear();
            tokens.AddRange(rebuilt);
        }

        /// <summary>
        /// One select (or update, insert, delete) with its subqueries.
        /// </summary>
        private static void Query(List<Tok> tokens)
        {
            int from = tokens.FindIndex(t => t.Is("FROM"));
            int fromEnd = from < 0 ? -1 : tokens.FindIndex(from + 1, t => ClauseWords.Any(t.Is));
            if (from >= 0 && fromEnd < 0)
                fromEnd = tokens.Count;

            HashSet<string> dateColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = from + 1; from >= 0 && i < fromEnd; i++)
            {
                if (tokens[i].Group != null && IsQuery(tokens[i].Group))
                {
                    Statement(tokens[i].Group);
                    dateColumns.UnionWith(DateColumns(tokens[i].Group));
                }
            }
            for (int i = 0; i < tokens.Count; i++)
            {
                if (tokens[i].Group != null && !(i > from && i < fromEnd && IsQuery(tokens[i].Group)))
                    Statement(tokens[i].Group, dateColumns);
            }
            Expressions(tokens, dateColumns);
            if (HasOuterJoin(tokens))
                OuterJoins(tokens);
        }

        /// <summary>
        /// Whether a (+) stands in the tokens or in a ( ... ) of them that is not a query, as in
        /// where (a.x = b.y(+)).
        /// </summary>
        private static bool HasOuterJoin(List<Tok> tokens)
        {
            return tokens.Any(t => t.Is("(+)") || (t.Group != null && !IsQuery(t.Group) && HasOuterJoin(t.Group)));
        }

        /// <summary>
        /// The names of the columns of a query that are dates, taken from each query of a union
        /// by position and named by the first.
        /// </summary>
        private static IEnumerable<string> DateColumns(List<Tok> query)
        {
            List<string> names = null;
            HashSet<int> dates = new HashSet<int>();
            HashSet<string> inner = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (List<Tok> part in Split(query, t => SetOperators.Any(t.Is)))
            {
                int from = part.FindIndex(t => t.Is("FROM"));
                List<Tok> select = part.Skip(1).Take((from < 0 ? part.Count : from) - 1).Where(t => !t.Is("DISTINCT") && !t.Is("ALL")).ToList();
                for (int i = from + 1; from >= 0 && i < part.Count && !ClauseWords.Any(part[i].Is); i++)
                    if (part[i].Group != null && IsQuery(part[i].Group))
                        inner.UnionWith(DateColumns(part[i].Group));
                if (select.Count == 1 && select[0].Text == "*")
                    return inner;
                List<List<Tok>> items = Split(select, t => t.Text == ",");
                if (names == null)
                    names = items.Select(item => item.Count > 0 && item[item.Count - 1].IsWord ? item[item.Count - 1].Text : "").ToList();
                for (int i = 0; i < items.Count; i++)
                {
                    List<Tok> expr = items[i].Count > 1 && items[i][items[i].Count - 1].IsWord ? items[i].Take(items[i].Count - 1).ToList() : items[i];
                    if (expr.Count > 0 && expr[expr.Count - 1].Is("AS"))
                        expr.RemoveAt(expr.Count - 1);
                    if (IsDate(expr, inner))
                        dates.Add(i);
                }
            }
            return dates.Where(i => i < names.Count).Select(i => names[i]);
        }

        /// <summary>
        /// Rewrites the + and - of dates in each expression of the list.
        /// </summary>
        private static void Expressions(List<Tok> tokens, HashSet<string> dateColumns)
        {
            for (int start = 0; start < tokens.Count; start++)
            {
                int end = start;
                while (end < tokens.Count && !ExpressionBreaks.Any(tokens[end].Is))
                    end++;
                if (end > start)
                {
                    List<Tok> expr = Arithmetic(tokens.GetRange(start, end - start), dateColumns);
                    tokens.RemoveRange(start, end - start);
                    tokens.InsertRange(start, expr);
                    end = start + expr.Count;
                }
                start = end;
            }
            ToChar(tokens);
        }

        private static bool IsOperand(Tok tok)
        {
            return tok.Group != null || tok.IsWord || tok.Text[0] == '\'' || char.IsDigit(tok.Text[0]) || "@:?\"`".IndexOf(tok.Text[0]) >= 0 || tok.Text == "(+)";
        }

        private static List<Tok> Arithmetic(List<Tok> expr, HashSet<string> dateColumns)
        {
            // The terms between binary + and -; a sign after an operator or at the start is unary.
            List<List<Tok>> terms = new List<List<Tok>> { new List<Tok>() };
            List<string> ops = new List<string>();
            foreach (Tok tok in expr)
            {
                List<Tok> term = terms[terms.Count - 1];
                if ((tok.Text == "+" || tok.Text == "-") && tok.Group == null && term.Count > 0 && IsOperand(term[term.Count - 1]))
                {
                    ops.Add(tok.Text);
                    terms.Add(new List<Tok>());
                }
                else
                    term.Add(tok);
            }
            if (ops.Count == 0 || !terms.Any(t => IsDate(t, dateColumns)))
                return expr;

            string space = expr[0].Space;
            string acc = Text(terms[0]);
            bool accDate = IsDate(terms[0], dateColumns);
            for (int i = 0; i < ops.Count; i++)
            {
                List<Tok> term = terms[i + 1];
                string text = Text(term);
                bool termDate = IsDate(term, dateColumns);
                bool termNumber = term.All(t => t.Group == null && (char.IsDigit(t.Text[0]) || "*/.".Contains(t.Text)));
                if (accDate && ops[i] == "-" && (termDate || !termNumber))
                {
                    acc = "(TIMESTAMPDIFF(SECOND, " + text + ", " + acc + ") / 86400e0)";
                    accDate = false;
                }
                else if (accDate && !termDate)
                    acc = (ops[i] == "+" ? "DATE_ADD(" : "DATE_SUB(") + acc + ", INTERVAL (" + text + ") * 86400 SECOND)";
                else if (termDate && ops[i] == "+")
                {
                    acc = "DATE_ADD(" + text + ", INTERVAL (" + acc + ") * 86400 SECOND)";
                    accDate = true;
                }
                else
                {
                    acc = acc + " " + ops[i] + " " + text;
                    accDate = false;
                }
            }
            Tok result = Raw(acc, accDate);
            result.Space = space;
            return new List<Tok> { result };
        }

        /// <summary>
        /// Whether an operand is a date: one primary (a word, a call, a parameter or a group).
        /// </summary>
        private static bool IsDate(List<Tok> term, HashSet<string> dateColumns)
        {
            if (term.Count == 0)
                return false;
            Tok first = term[0];
            if (term.Count == 1)
            {
                if (first.IsDate || first.Is("SYSDATE"))
                    return true;
                if (first.Group != null)
                    return IsDate(first.Group, dateColumns);
                return first.IsWord && dateColumns.Contains(first.Text);
            }
            if (term.Count == 2 && first.IsWord && term[1].Group != null)
            {
                string name = first.Text.ToUpperInvariant();
                if (name == "SYSDATE" || name == "TO_DATE" || name == "ADD_MONTHS" || name == "LAST_DAY")
                    return true;
                if (DateOfAnyArgument.Contains(name))
                    return Split(term[1].Group, t => t.Text == ",").Any(arg => IsDate(arg, dateColumns));
            }
            // alias.column of a derived table
            return term.Count == 3 && term[1].Text == "." && term[2].IsWord && dateColumns.Contains(term[2].Text);
        }

        /// <summary>
        /// insert into t a (a.x, a.y) values ... becomes insert into t (x, y) values ..., and
        /// delete from t a where ... becomes delete a from t a where ...: MariaDB takes no alias
        /// for the table of an insert or of a one-table delete.
        /// </summary>
        private static void InsertAlias(List<Tok> tokens)
        {
            if (tokens.Count > 4 && tokens[0].Is("DELETE") && tokens[1].Is("FROM") && tokens[2].IsWord && tokens[3].IsWord
                && !tokens[3].Is("WHERE") && (tokens[4].Is("WHERE") || tokens[4].Text == ";"))
            {
                tokens.Insert(1, Raw(tokens[3].Text, false));
                return;
            }
            int table = 2;
            while (table + 2 < tokens.Count && tokens[table + 1].Text == "." && tokens[table + 2].IsWord)
                table += 2;
            if (tokens.Count < table + 3 || !tokens[0].Is("INSERT") || !tokens[1].Is("INTO") || !tokens[table].IsWord
                || !tokens[table + 1].IsWord || tokens[table + 1].Is("VALUES") || tokens[table + 1].Is("SELECT") || tokens[table + 2].Group == null)
                return;
            string alias = tokens[table + 1].Text;
            tokens.RemoveAt(table + 1);
            List<Tok> columns = tokens[table + 1].Group;
            for (int i = columns.Count - 2; i >= 0; i--)
                if (columns[i].Text.Equals(alias, StringComparison.OrdinalIgnoreCase) && columns[i + 1].Text == ".")
                {
                    columns[i + 2].Space = columns[i].Space;
                    columns.RemoveRange(i, 2);
                }
        }

        /// <summary>
        /// to_char(x[, format]) becomes ora_to_char(x, format), which formats numbers as Oracle does.
        /// </summary>
        private static void ToChar(List<Tok> tokens)
        {
            for (int i = 0; i + 1 < tokens.Count; i++)
            {
                if (!tokens[i].Is("TO_CHAR") || tokens[i + 1].Group == null)
                    continue;
                tokens[i].Text = "ora_to_char";
                if (!tokens[i + 1].Group.Any(t => t.Text == ","))
                    tokens[i + 1].Group.AddRange(new[] { Raw(",", false), Raw("NULL", false) });
            }
        }

        /// <summary>
        /// from a, b, c where a.x = b.y(+) and b.z(+) = 1 and ... becomes
        /// from a CROSS JOIN c LEFT JOIN b ON a.x = b.y AND b.z = 1 where ...
        /// </summary>
        private static void OuterJoins(List<Tok> tokens)
        {
            int from = tokens.FindIndex(t => t.Is("FROM"));
            int where = tokens.FindIndex(t => t.Is("WHERE"));
            if (from < 0 || where < from)
                return;
            int whereEnd = tokens.FindIndex(where + 1, t => ClauseWords.Any(t.Is));
            if (whereEnd < 0)
                whereEnd = tokens.Count;

            // The tables: a comma or CROSS JOIN list of "name alias" or "(query) alias".
            List<Tok> fromList = tokens.GetRange(from + 1, where - from - 1);
            for (int i = fromList.Count - 2; i >= 0; i--)
                if (fromList[i].Is("CROSS") && fromList[i + 1].Is("JOIN"))
                    fromList.RemoveAt(i + 1);
            if (fromList.Any(t => t.Is("JOIN") || t.Is("ON")))
                return;
            List<List<Tok>> tables = Split(fromList, t => t.Text == "," || t.Is("CROSS"));
            List<string> names = tables.Select(t => t[t.Count - 1].Text).ToList();

            List<List<Tok>> conditions = Conjuncts(tokens.GetRange(where + 1, whereEnd - where - 1));
            if (conditions == null)
                return;
            Dictionary<int, List<List<Tok>>> joins = new Dictionary<int, List<List<Tok>>>();
            List<List<Tok>> rest = new List<List<Tok>>();
            foreach (List<Tok> condition in conditions)
            {
                int outer = condition.FindIndex(t => t.Is("(+)"));
                int table = outer >= 3 && condition[outer - 2].Text == "." ? names.FindIndex(n => n.Equals(condition[outer - 3].Text, StringComparison.OrdinalIgnoreCase)) : -1;
                if (table < 0)
                {
                    rest.Add(condition);
                    continue;
                }
                condition.RemoveAll(t => t.Is("(+)"));
                if (!joins.ContainsKey(table))
                    joins[table] = new List<List<Tok>>();
                joins[table].Add(condition);
            }
            if (joins.Count == 0)
                return;

            // Inner tables first, then each outer one after the tables its conditions name.
            List<int> placed = Enumerable.Range(0, tables.Count).Where(i => !joins.ContainsKey(i)).ToList();
            StringBuilder text = new StringBuilder(" " + string.Join(" CROSS JOIN ", placed.Select(i => Text(tables[i]))));
            List<int> pending = joins.Keys.OrderBy(i => i).ToList();
            while (pending.Count > 0)
            {
                int ready = pending.FindIndex(i => joins[i].SelectMany(c => c).Where(t => t.IsWord).All(t =>
                {
                    int named = names.FindIndex(n => n.Equals(t.Text, StringComparison.OrdinalIgnoreCase));
                    return named < 0 || named == i || placed.Contains(named);
                }));
                int next = pending[ready < 0 ? 0 : ready];
                pending.Remove(next);
                placed.Add(next);
                text.Append(" LEFT JOIN ").Append(Text(tables[next]))
                    .Append(" ON ").Append(string.Join(" AND ", joins[next].Select(c => "(" + Text(c) + ")")));
            }
            string restText = rest.Count == 0 ? " 1 = 1" : " " + string.Join(" AND ", rest.Select(c => "(" + Text(c) + ")"));
            tokens.RemoveRange(from + 1, whereEnd - from - 1);
            tokens.InsertRange(from + 1, new[] { Raw(text.ToString().TrimStart(), false), Raw("WHERE", false), Raw(restText.Trim(), false) });
        }

        /// <summary>
        /// The conditions joined by AND, with ( ... ) groups of ANDs opened; null when an OR joins
        /// conditions at the top.
        /// </summary>
        private static List<List<Tok>> Conjuncts(List<Tok> condition)
        {
            if (condition.Any(t => t.Is("OR")))
                return condition.Any(t => t.Is("(+)")) ? null : new List<List<Tok>> { condition };
            List<List<Tok>> result = new List<List<Tok>>();
            bool between = false;
            foreach (List<Tok> part in Split(condition, t =>
            {
                if (t.Is("BETWEEN")) between = true;
                else if (t.Is("AND") && between) { between = false; return false; }
                return t.Is("AND");
            }))
            {
                List<List<Tok>> inner = part.Count == 1 && part[0].Group != null && part[0].Group.Any(t => t.Is("(+)")) ? Conjuncts(part[0].Group) : null;
                if (inner != null)
                    result.AddRange(inner);
                else
                    result.Add(part);
            }
            return result;
        }
    }
}
