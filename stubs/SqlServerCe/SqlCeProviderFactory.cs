// Stand-in for SQL Server Compact's ADO.NET provider (System.Data.SqlServerCe), handing on to SQLite
// (Mono.Data.Sqlite). Registered in the exe's .config under the invariant name "System.Data.SqlServerCe.3.5",
// which is the name LINQ to SQL asks DbProviderFactories for when a connection string names a ".sdf" file.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        public override DbConnection CreateConnection() { return new SqlCeConnection(); }
        public override DbCommand CreateCommand() { return new SqlCeCommand(); }
        // SQLite's parameter class is sealed, so parameters are SQLite's own.
        public override DbParameter CreateParameter() { return new SqliteParameter(); }
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new DbConnectionStringBuilder(); }
    }
}
