// Stand-in for SQL Server Compact's ADO.NET provider (System.Data.SqlServerCe), handing on to SQLite
// (Mono.Data.Sqlite). The SQL that LINQ to SQL writes for SQL CE is turned into SQLite's on execution:
// SELECT TOP (n) ... becomes ... LIMIT n, CONVERT(type, x) becomes CAST(x AS type), and @@IDENTITY becomes
// last_insert_rowid().
using System.Data.Common;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SqliteCommand inner = new SqliteCommand();
        private SqlCeConnection connection;
        private SqlCeTransaction transaction;

        public SqlCeCommand() { }
        public SqlCeCommand(string commandText) { CommandText = commandText; }
        public SqlCeCommand(string commandText, SqlCeConnection connection) { CommandText = commandText; Connection = connection; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set
            {
                connection = (SqlCeConnection)value;
                inner.Connection = connection == null ? null : connection.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set
            {
                transaction = (SqlCeTransaction)value;
                inner.Transaction = transaction == null ? null : transaction.Inner;
            }
        }

        private SqliteCommand Ready()
        {
            inner.CommandText = ToSqlite(CommandText);
            return inner;
        }

        public override int ExecuteNonQuery() { return Ready().ExecuteNonQuery(); }
        public override object ExecuteScalar() { return Ready().ExecuteScalar(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return new SqlCeDataReader(Ready().ExecuteReader(behavior));
        }
        public override void Prepare() { }
        public override void Cancel() { inner.Cancel(); }
        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }

        // ---- SQL CE to SQLite ----

        internal static string ToSqlite(string sql)
        {
            if (string.IsNullOrEmpty(sql)) return sql;
            sql = Replace(sql, "@@IDENTITY", "last_insert_rowid()");
            int at;
            while ((at = FindWord(sql, "CONVERT(", 0)) >= 0) sql = ConvertToCast(sql, at);
            while ((at = FindWord(sql, "TOP", 0)) >= 0) sql = TopToLimit(sql, at);
            return sql;
        }

        // CONVERT(type,expr) -> CAST(expr AS type)
        private static string ConvertToCast(string sql, int at)
        {
            int open = at + "CONVERT".Length;
            int comma = Scan(sql, open + 1, true);
            int close = Scan(sql, comma + 1, false);
            string type = sql.Substring(open + 1, comma - open - 1).Trim();
            string expr = sql.Substring(comma + 1, close - comma - 1).Trim();
            return sql.Substring(0, at) + "CAST(" + expr + " AS " + type + ")" + sql.Substring(close + 1);
        }

        // SELECT [DISTINCT] TOP (n) rest -> SELECT [DISTINCT] rest LIMIT n, the LIMIT put at the end of the
        // same SELECT (the closing parenthesis of a subquery, or the end of the text).
        private static string TopToLimit(string sql, int at)
        {
            int i = SkipSpace(sql, at + 3);
            int end;
            string n;
            if (sql[i] == '(')
            {
                end = Scan(sql, i + 1, false) + 1;
                n = sql.Substring(i + 1, end - i - 2).Trim();
            }
            else
            {
                end = i;
                while (end < sql.Length && !char.IsWhiteSpace(sql[end])) end++;
                n = sql.Substring(i, end - i);
            }
            string rest = sql.Substring(SkipSpace(sql, end));
            int stop = Scan(rest, 0, false);
            string head = sql.Substring(0, at);
            if (stop >= rest.Length) return head + rest.TrimEnd().TrimEnd(';') + " LIMIT " + n;
            return head + rest.Substring(0, stop).TrimEnd() + " LIMIT " + n + rest.Substring(stop);
        }

        // Index of the first ',' (when stopAtComma) or unmatched ')' at this nesting level, or the length of
        // the text; string literals and [bracketed names] are skipped.
        private static int Scan(string sql, int i, bool stopAtComma)
        {
            int depth = 0;
            for (; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '[') i = SkipQuoted(sql, i);
                else if (c == '(') depth++;
                else if (c == ')') { if (depth == 0) return i; depth--; }
                else if (c == ',' && stopAtComma && depth == 0) return i;
            }
            return i;
        }

        // The first place of word (case-insensitive, as a whole word) outside literals and [names].
        private static int FindWord(string sql, string word, int from)
        {
            for (int i = from; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '[') i = SkipQuoted(sql, i);
                else if (string.Compare(sql, i, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) == 0
                    && (i == 0 || !IsWordChar(sql[i - 1]))
                    && (i + word.Length >= sql.Length || !IsWordChar(word[word.Length - 1]) || !IsWordChar(sql[i + word.Length])))
                    return i;
            }
            return -1;
        }

        // From an opening ' or [ to its closing one ('' inside a literal is a quote), or the length of the text.
        private static int SkipQuoted(string sql, int i)
        {
            char close = sql[i] == '[' ? ']' : '\'';
            for (i++; i < sql.Length; i++)
            {
                if (sql[i] != close) continue;
                if (close == '\'' && i + 1 < sql.Length && sql[i + 1] == '\'') i++;
                else return i;
            }
            return sql.Length;
        }

        private static string Replace(string sql, string word, string with)
        {
            int at;
            while ((at = FindWord(sql, word, 0)) >= 0) sql = sql.Substring(0, at) + with + sql.Substring(at + word.Length);
            return sql;
        }

        private static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '@'; }
        private static int SkipSpace(string s, int i) { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; return i; }
    }
}
