// Part of the SQL Server stand-in: turns the T-SQL forms that the project sends into SQLite's,
// statement by statement; text inside string literals is never touched.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer
{
    internal static class SqlTranslator
    {
        private const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        private static readonly Regex procedure = new Regex(@"^\s*create\s+proc(?:edure)?\s+([\w\.\[\]]+)(.*?)\bas\b(.*)$", I);

        public static string CreateProcedure(string tsql)
        {
            Match m = procedure.Match(tsql);
            return m.Success ? ProcedureName(m.Groups[1].Value) : null;
        }

        public static string ProcedureBody(string tsql)
        {
            string body = procedure.Match(tsql).Groups[3].Value.Trim();
            return Regex.Replace(body, @"^begin\b(.*)\bend;?$", "$1", I);
        }

        public static string ProcedureName(string name)
        {
            return Regex.Replace(name, @"^(\[?dbo\]?\.)|[\[\]]", "", RegexOptions.IgnoreCase).ToLowerInvariant();
        }

        public static List<string> Translate(string tsql)
        {
            // Literals are set aside as \u0001n\u0001 while the code around them is rewritten.
            List<string> literals = new List<string>();
            string code = Regex.Replace(tsql, "'(?:[^']|'')*'", m => { literals.Add(m.Value); return "\u0001" + (literals.Count - 1) + "\u0001"; });
            code = Regex.Replace(code, @"\bdbo\.", "", RegexOptions.IgnoreCase);
            code = Regex.Replace(code, @"\bisnull\s*\(", "ifnull(", RegexOptions.IgnoreCase);
            code = Regex.Replace(code, @"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+primary\s+key)?", "integer primary key autoincrement", RegexOptions.IgnoreCase);
            // '+' next to text joins text
            code = Regex.Replace(code, "(\u0001\\d+\u0001)\\s*\\+", "$1||");
            // '+' becomes || only beside a string literal; between two columns or variables it
            // stays '+', which SQLite adds as numbers, whereas SQL Server would join the two
            // texts.
            code = Regex.Replace(code, "\\+\\s*(\u0001\\d+\u0001)", "||$1");
            code = Calls(code);
            List<string> statements = new List<string>();
            // Statements are split only at ';', so two statements with no semicolon between them
            // reach SQLite as one, where SQL Server would run them as two.
            foreach (string part in code.Split(';'))
            {
                string statement = part.Trim();
                if (statement.Length == 0) continue;
                // TOP is rewritten only at the very start of a statement; a TOP inside a subquery
                // is left as it is, and SQLite does not know TOP.
                Match top = Regex.Match(statement, @"^select\s+(distinct\s+)?top\s+(\d+)\s+", RegexOptions.IgnoreCase);
                if (top.Success)
                    statement = "select " + top.Groups[1].Value + statement.Substring(top.Length) + " limit " + top.Groups[2].Value;
                statements.Add(Regex.Replace(statement, "\u0001(\\d+)\u0001", m => literals[int.Parse(m.Groups[1].Value)]));
            }
            return statements;
        }

        /// <summary>
        /// select @a = x, @b = y ... becomes select x, y ...; the names go to assigned in their order.
        /// </summary>
        public static string Assignments(string statement, List<string> assigned)
        {
            if (!Regex.IsMatch(statement, @"^select\s+@\w+\s*=", RegexOptions.IgnoreCase)) return statement;
            return Regex.Replace(statement, @"(^select\s+|,\s*)(@\w+)\s*=(?!=)", m => { assigned.Add(m.Groups[2].Value); return m.Groups[1].Value; }, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Left(s,n) becomes substr(s,1,n), compared as a number where a number follows;
        /// CHARINDEX(a,s) becomes instr(s,a).
        /// </summary>
        private static string Calls(string code)
        {
            Match m = Regex.Match(code, @"\b(left|charindex)\s*\(", RegexOptions.IgnoreCase);
            if (!m.Success) return code;
            List<string> args = new List<string>();
            int depth = 0, start = m.Index + m.Length, end = start;
            for (; ; end++)
            {
                char c = code[end];
                if (c == '(') depth++;
                else if ((c == ',' || c == ')') && depth == 0)
                {
                    args.Add(Calls(code.Substring(start, end - start)));
                    start = end + 1;
                    if (c == ')') break;
                }
                else if (c == ')') depth--;
            }
            string rest = code.Substring(end + 1);
            string call;
            if (m.Groups[1].Value.ToLowerInvariant() == "charindex")
                call = "instr(" + args[1] + "," + args[0] + ")";
            else if (Regex.IsMatch(rest, @"^\s*(<=|>=|<>|!=|=|<|>)\s*-?\d"))
                call = "cast(substr(" + args[0] + ",1," + args[1] + ") as integer)";
            else
                call = "substr(" + args[0] + ",1," + args[1] + ")";
            return code.Substring(0, m.Index) + call + Calls(rest);
        }
    }
}
