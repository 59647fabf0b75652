// Stand-in for the Jet engine's SQL dialect and value types: turns the Jet SQL the program sends
// into SQLite's, and SQLite's values back into the types Jet gives.
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        /// <summary>
        /// "Select Top n ..." gives "Select ... limit n"; @@IDENTITY gives last_insert_rowid(); every
        /// ? or @name parameter becomes ?, so parameters bind by position as in OLE DB; in Create and
        /// Alter Table, Jet's types become SQLite types that read back as Jet's, and a UNIQUE INDEX
        /// column gets its index in a second statement.
        /// </summary>
        public static string ToSqlite(string jetSql)
        {
            string sql = Regex.Replace(jetSql, @"^\s*select\s+top\s+(\d+)\s+(.*)$", "select $2 limit $1",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            sql = Regex.Replace(sql, @"'[^']*'|@@identity|@\w+", ReplaceToken, RegexOptions.IgnoreCase);

            if (Regex.IsMatch(sql, @"^\s*(create|alter)\s+table\s", RegexOptions.IgnoreCase))
            {
                sql = Regex.Replace(sql, @"\b(long\s+)?integer\b", "int", RegexOptions.IgnoreCase);
                sql = Regex.Replace(sql, @"\bcounter(\s+primary\s+key)?\b", "integer primary key autoincrement",
                    RegexOptions.IgnoreCase);
                sql = Regex.Replace(sql, @"^\s*alter\s+table\s+(\w+)\s+add\s+(\w+)\s+(.*?)\s+unique\s+index\s*$",
                    "alter table $1 add $2 $3; create unique index $1_$2 on $1($2)", RegexOptions.IgnoreCase);
            }
            return sql;
        }

        private static string ReplaceToken(Match match)
        {
            if (match.Value.StartsWith("'"))
            {
                return match.Value;
            }
            return match.Value.StartsWith("@@") ? "last_insert_rowid()" : "?";
        }

        /// <summary>
        /// Jet has no 64-bit integers: SQLite's Int64 (counts, identities, Counter columns) comes
        /// back as Int32.
        /// </summary>
        public static object ToJetValue(object value)
        {
            if (value is long)
            {
                return Convert.ToInt32(value);
            }
            return value;
        }
    }
}
