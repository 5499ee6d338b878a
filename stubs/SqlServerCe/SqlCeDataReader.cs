// Stand-in for SQL Server Compact's ADO.NET provider (System.Data.SqlServerCe), handing on to SQLite
// (Mono.Data.Sqlite). LINQ to SQL looks this type up by name beside the connection and compiles its row
// readers against it. The typed getters convert what SQLite stored, since a SQLite column may hold an
// integer where the mapping reads a bool, byte, short or double. When LINQ to SQL must run another command
// while this reader is open, it copies the rest of it into a DataTable shaped by GetSchemaTable and reads that
// with exact casts, so the schema names SQL Server's CLR type for each declared column type.
using System.Collections;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteDataReader inner;

        internal SqlCeDataReader(SqliteDataReader inner) { this.inner = inner; }

        private static readonly IFormatProvider Inv = CultureInfo.InvariantCulture;

        public override int Depth { get { return inner.Depth; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override bool Read() { return inner.Read(); }
        public override bool NextResult() { return inner.NextResult(); }
        public override void Close() { inner.Close(); }
        public override DataTable GetSchemaTable()
        {
            DataTable schema = inner.GetSchemaTable();
            foreach (DataRow row in schema.Rows)
            {
                Type t = SqlServerType(row["DataTypeName"] as string);
                if (t != null) row["DataType"] = t;
            }
            return schema;
        }

        // Where SQLite's reading of a declared type differs from SQL Server's: INTEGER is Int64 in SQLite
        // (its rowid) but int in SQL Server, and REAL is double in SQLite but float (Single) in SQL Server.
        private static Type SqlServerType(string declared)
        {
            if (string.IsNullOrEmpty(declared)) return null;
            int paren = declared.IndexOf('(');
            string name = (paren < 0 ? declared : declared.Substring(0, paren)).Trim().ToLowerInvariant();
            if (name == "int" || name == "integer") return typeof(int);
            if (name == "real") return typeof(float);
            return null;
        }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        public override string GetName(int ordinal) { return inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override Type GetFieldType(int ordinal) { return SqlServerType(GetDataTypeName(ordinal)) ?? inner.GetFieldType(ordinal); }
        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
        public override object GetValue(int ordinal) { return inner.GetValue(ordinal); }
        public override int GetValues(object[] values) { return inner.GetValues(values); }

        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal), Inv); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal), Inv); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal), Inv); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal), Inv); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal), Inv); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal), Inv); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal), Inv); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal), Inv); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal), Inv); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal), Inv); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal), Inv); }
        public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
