// Part of the SQL Server stand-in (stubs/SqlServer): turns the T-SQL that Entity Framework's
// SQL Server provider writes for this model into SQLite's dialect.
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public static class TSqlTranslator
    {
        /// <summary>
        /// Translates one command: quoting, INSERT and DELETE forms, the identity read-back, TOP
        /// and OFFSET ... FETCH paging.
        /// </summary>
        public static string Translate(string sql)
        {
            sql = Quote(sql);
            sql = Regex.Replace(sql, @"\bINSERT (?="")", "INSERT INTO ");
            sql = Regex.Replace(sql, @"\bDELETE (?="")", "DELETE FROM ");
            sql = Regex.Replace(sql, @"\r?\n(?=SELECT )", ";\n");
            sql = sql.Replace("@@ROWCOUNT", "changes()").Replace("scope_identity()", "last_insert_rowid()");
            sql = Regex.Replace(sql, @"OFFSET (\S+) ROWS FETCH NEXT (\S+) ROWS ONLY", "LIMIT $2 OFFSET $1");
            Match top;
            while ((top = Regex.Match(sql, @"\bTOP \((\S+?)\) ")).Success)
            {
                int end = EndOfSelect(sql, top.Index);
                sql = sql.Substring(0, top.Index) + sql.Substring(top.Index + top.Length, end - top.Index - top.Length)
                    + " LIMIT " + top.Groups[1].Value + sql.Substring(end);
            }
            return sql;
        }

        /// <summary>
        /// Translates the script that creates the tables: identity keys become the rowid, (max)
        /// goes, and the foreign key statements go.
        /// </summary>
        public static string TranslateScript(string script)
        {
            script = Quote(script);
            script = Regex.Replace(script, @"""(bigint|int)"" not null identity", "integer not null");
            script = script.Replace("(max)", "");
            return Regex.Replace(script, @"alter table [^;]* foreign key [^;]*;", "");
        }

        /// <summary>
        /// [name] becomes "name" and [dbo]. goes; N'...' becomes '...'. String literals are
        /// copied as they are.
        /// </summary>
        private static string Quote(string sql)
        {
            StringBuilder result = new StringBuilder();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c == '\'')
                {
                    int end = EndOfLiteral(sql, i);
                    result.Append(sql, i, end - i);
                    i = end;
                }
                else if (c == 'N' && i + 1 < sql.Length && sql[i + 1] == '\'' && (i == 0 || !char.IsLetterOrDigit(sql[i - 1])))
                {
                    i++;
                }
                else if (c == '[')
                {
                    StringBuilder name = new StringBuilder();
                    i++;
                    while (i < sql.Length && !(sql[i] == ']' && (i + 1 == sql.Length || sql[i + 1] != ']')))
                    {
                        name.Append(sql[i]);
                        i += sql[i] == ']' ? 2 : 1;
                    }
                    i++;
                    if (name.ToString() == "dbo" && i < sql.Length && sql[i] == '.')
                    {
                        i++;
                    }
                    else
                    {
                        result.Append('"').Append(name.ToString().Replace("\"", "\"\"")).Append('"');
                    }
                }
                else
                {
                    result.Append(c);
                    i++;
                }
            }
            return result.ToString();
        }

        private static int EndOfLiteral(string sql, int start)
        {
            int i = start + 1;
            while (i < sql.Length)
            {
                if (sql[i] == '\'')
                {
                    if (i + 1 < sql.Length && sql[i + 1] == '\'')
                    {
                        i += 2;
                        continue;
                    }
                    return i + 1;
                }
                i++;
            }
            return i;
        }

        /// <summary>
        /// Where the SELECT that holds position start ends: at the parenthesis that closes it, at
        /// a semicolon, or at the end of the text.
        /// </summary>
        private static int EndOfSelect(string sql, int start)
        {
            int depth = 0;
            int i = start;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c == '\'')
                {
                    i = EndOfLiteral(sql, i);
                    continue;
                }
                if (c == '(')
                {
                    depth++;
                }
                else if (c == ')' && depth-- == 0 || c == ';' && depth == 0)
                {
                    return i;
                }
                i++;
            }
            return i;
        }
    }
}
