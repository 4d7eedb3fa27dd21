// Stand-in for the product's database layer: rewrites the few T-SQL forms PostgreSQL cannot parse.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Shared
{
    /// <summary>
    /// Translates T-SQL text to PostgreSQL text: N'..' literals, NVARCHAR, CONVERT(type, x), TOP (n),
    /// WITH without RECURSIVE, procedures called without EXEC. IF EXISTS .. ELSE .. is split by
    /// SplitIfExists and run by the caller. Everything else is sent as written.
    /// </summary>
    internal static class SqlDialect
    {
        private static readonly HashSet<string> oKeywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "INSERT", "UPDATE", "DELETE", "WITH", "IF", "CREATE", "ALTER", "DROP", "TRUNCATE",
            "BEGIN", "COMMIT", "ROLLBACK", "SET", "DECLARE", "VALUES", "MERGE", "GRANT", "CALL", "DO", "EXPLAIN",
            "SHOW", "ANALYZE", "VACUUM", "LOCK", "COPY", "TABLE", "START", "END", "SAVEPOINT", "RELEASE", "("
        };

        /// <summary>Strips the "*," (or "name,") prefix of a GetData payload.</summary>
        public static string StripPrefix(string sPayload)
        {
            string s = (sPayload ?? string.Empty).TrimStart();
            if (s.StartsWith("*"))
            {
                int i = s.IndexOf(',');
                if (i >= 0) return s.Substring(i + 1);
            }
            return s;
        }

        /// <summary>Translates one statement (or several ;-separated ones). bQuery: result rows are wanted.</summary>
        public static string Translate(string sSql, bool bQuery)
        {
            string s = Rewrite(sSql ?? string.Empty).Trim();
            if (s.Length == 0) return s;
            string sFirst = FirstWord(s);
            if (sFirst.Equals("EXEC", StringComparison.OrdinalIgnoreCase) || sFirst.Equals("EXECUTE", StringComparison.OrdinalIgnoreCase))
            {
                s = s.Substring(sFirst.Length).Trim();
                sFirst = FirstWord(s);
            }
            if (sFirst.Length > 0 && !oKeywords.Contains(sFirst) && Regex.IsMatch(sFirst, @"^[A-Za-z_][A-Za-z0-9_.]*$"))
            {
                // a stored procedure called without EXEC: NAME a, b  ->  SELECT * FROM NAME(a, b)
                string sArgs = s.Substring(sFirst.Length).Trim().TrimEnd(';');
                if (sArgs.StartsWith("(") && sArgs.EndsWith(")")) sArgs = sArgs.Substring(1, sArgs.Length - 2);
                s = "SELECT * FROM " + sFirst + "(" + sArgs + ")";
            }
            else if (sFirst.Equals("WITH", StringComparison.OrdinalIgnoreCase) && !Regex.IsMatch(s, @"^WITH\s+RECURSIVE\b", RegexOptions.IgnoreCase))
            {
                s = "WITH RECURSIVE" + s.Substring(4);
            }
            return s;
        }

        private static string FirstWord(string s)
        {
            Match m = Regex.Match(s, @"^\s*([A-Za-z_][A-Za-z0-9_.]*|\()");
            return m.Success ? m.Groups[1].Value : string.Empty;
        }

        /// <summary>
        /// "IF EXISTS (cond) stmt1 ELSE stmt2" -> cond, stmt1, stmt2 (NOT EXISTS sets bNot). False when s is not of that form.
        /// </summary>
        public static bool SplitIfExists(string s, out string sCond, out bool bNot, out string sThen, out string sElse)
        {
            sCond = sThen = sElse = null;
            bNot = false;
            Match m = Regex.Match(s, @"^\s*IF\s+(NOT\s+)?EXISTS\s*\(", RegexOptions.IgnoreCase);
            if (!m.Success) return false;
            bNot = m.Groups[1].Success;
            int iOpen = m.Index + m.Length - 1;
            int iClose = MatchParen(s, iOpen);
            if (iClose < 0) return false;
            sCond = s.Substring(iOpen + 1, iClose - iOpen - 1);
            string sRest = s.Substring(iClose + 1);
            int iElse = FindTopLevelWord(sRest, "ELSE");
            if (iElse >= 0)
            {
                sThen = sRest.Substring(0, iElse);
                sElse = sRest.Substring(iElse + 4);
            }
            else
            {
                sThen = sRest;
                sElse = string.Empty;
            }
            return true;
        }

        /// <summary>Splits a batch at top-level semicolons (outside literals and parentheses).</summary>
        public static List<string> SplitStatements(string s)
        {
            List<string> oList = new List<string>();
            int iDepth = 0, iStart = 0;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\'' || c == '"') { i = SkipQuoted(s, i); continue; }
                if (c == '(') iDepth++;
                else if (c == ')') iDepth--;
                else if (c == ';' && iDepth == 0)
                {
                    oList.Add(s.Substring(iStart, i - iStart));
                    iStart = i + 1;
                }
            }
            oList.Add(s.Substring(iStart));
            oList.RemoveAll(x => x.Trim().Length == 0);
            return oList;
        }

        // index of the closing quote of the literal starting at i
        private static int SkipQuoted(string s, int i)
        {
            char q = s[i];
            int j = i + 1;
            while (j < s.Length)
            {
                if (s[j] == q)
                {
                    if (j + 1 < s.Length && s[j + 1] == q) { j += 2; continue; }
                    return j;
                }
                j++;
            }
            return s.Length - 1;
        }

        private static int MatchParen(string s, int iOpen)
        {
            int iDepth = 0;
            for (int i = iOpen; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\'' || c == '"') { i = SkipQuoted(s, i); continue; }
                if (c == '(') iDepth++;
                else if (c == ')') { iDepth--; if (iDepth == 0) return i; }
            }
            return -1;
        }

        private static int FindTopLevelWord(string s, string sWord)
        {
            int iDepth = 0;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\'' || c == '"') { i = SkipQuoted(s, i); continue; }
                if (c == '(') iDepth++;
                else if (c == ')') iDepth--;
                else if (iDepth == 0 && IsWordAt(s, i, sWord)) return i;
            }
            return -1;
        }

        private static bool IsIdent(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#' || c == '@'; }

        private static bool IsWordAt(string s, int i, string sWord)
        {
            if (i + sWord.Length > s.Length) return false;
            if (string.Compare(s, i, sWord, 0, sWord.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            if (i > 0 && IsIdent(s[i - 1])) return false;
            if (i + sWord.Length < s.Length && IsIdent(s[i + sWord.Length])) return false;
            return true;
        }

        /// <summary>Rewrites the T-SQL forms outside literals: N'..', NVARCHAR, CONVERT(type, x), TOP (n) (n a number or a parameter).</summary>
        private static string Rewrite(string s)
        {
            StringBuilder sb = new StringBuilder();
            string sLimit = null;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\'' || c == '"')
                {
                    int j = SkipQuoted(s, i);
                    sb.Append(s, i, j - i + 1);
                    i = j;
                    continue;
                }
                if ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\'' && (i == 0 || !IsIdent(s[i - 1])))
                    continue; // N'..' -> '..'
                if (IsWordAt(s, i, "DO") && s.Substring(0, i).Trim().Length > 0) { sb.Append("\"do\""); i += 1; continue; } // alias DO (reserved here)
                if (IsWordAt(s, i, "NVARCHAR")) { sb.Append("VARCHAR"); i += 7; continue; }
                if (IsWordAt(s, i, "NCHAR")) { sb.Append("CHAR"); i += 4; continue; }
                if (IsWordAt(s, i, "CONVERT"))
                {
                    int k = SkipSpaces(s, i + 7);
                    if (k < s.Length && s[k] == '(')
                    {
                        int e = MatchParen(s, k);
                        int iComma = e > 0 ? FindTopLevelChar(s, k + 1, e, ',') : -1;
                        if (iComma > 0)
                        {
                            string sType = s.Substring(k + 1, iComma - k - 1).Trim();
                            string sExpr = s.Substring(iComma + 1, e - iComma - 1);
                            int iStyle = FindTopLevelChar(sExpr, 0, sExpr.Length, ',');
                            if (iStyle >= 0) sExpr = sExpr.Substring(0, iStyle);
                            sb.Append("CAST(").Append(Rewrite(sExpr)).Append(" AS ").Append(Rewrite(sType)).Append(")");
                            i = e;
                            continue;
                        }
                    }
                }
                if (IsWordAt(s, i, "TOP") && sLimit == null && Regex.IsMatch(sb.ToString(), @"\bSELECT\s+(DISTINCT\s+)?$", RegexOptions.IgnoreCase))
                {
                    Match m = Regex.Match(s.Substring(i), @"^TOP\s*(\(\s*(\d+|@\w+)\s*\)|(\d+))\s*", RegexOptions.IgnoreCase);
                    if (m.Success)
                    {
                        sLimit = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
                        i += m.Length - 1;
                        continue;
                    }
                }
                sb.Append(c);
                // a number written against a keyword (T-SQL reads "!=3ORDER BY" as "3 ORDER BY")
                if (char.IsDigit(c) && i + 1 < s.Length && char.IsLetter(s[i + 1]) && Regex.IsMatch(sb.ToString(), @"(^|[^A-Za-z0-9_$#@.])[0-9.]+$")
                    && Regex.IsMatch(s.Substring(i + 1), @"^(ORDER|AND|OR|GROUP|UNION|WHERE|THEN|ELSE|END)\b", RegexOptions.IgnoreCase))
                    sb.Append(' ');
            }
            string sOut = sb.ToString();
            if (sLimit != null) sOut = sOut.TrimEnd().TrimEnd(';') + " LIMIT " + sLimit;
            return sOut;
        }

        private static int SkipSpaces(string s, int i)
        {
            while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
            return i;
        }

        private static int FindTopLevelChar(string s, int iFrom, int iTo, char ch)
        {
            int iDepth = 0;
            for (int i = iFrom; i < iTo; i++)
            {
                char c = s[i];
                if (c == '\'' || c == '"') { i = SkipQuoted(s, i); continue; }
                if (c == '(') iDepth++;
                else if (c == ')') iDepth--;
                else if (c == ch && iDepth == 0) return i;
            }
            return -1;
        }
    }
}
