// Stand-in for SQL Server, which can't run here: the DbContexts take their options from the caller,
// and the tests and the example give them SQLite. The few SQL Server things the models' DDL and
// defaults use are supplied on the connection: getdate() and newid() as SQLite functions, index
// names made unique per table (SQLite keeps index and table names in one namespace), and the
// CONVERT defaults as their SQLite form.
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;

namespace AcademyOne.Stubs
{
    public static class SqlServerOnSqlite
    {
        /// <summary>Options for a context of type T on the SQLite database at <paramref name="connectionString"/>.</summary>
        public static DbContextOptions<T> Options<T>(string connectionString) where T : DbContext
            => new DbContextOptionsBuilder<T>()
                .UseSqlite(connectionString)
                .AddInterceptors(Interceptor.Instance)
                .Options;

        private sealed class Interceptor : DbConnectionInterceptor, IDbCommandInterceptor
        {
            public static readonly Interceptor Instance = new();

            private static readonly Regex Index = new(@"CREATE (UNIQUE )?INDEX ""([^""]+)"" ON ""([^""]+)""");
            private static readonly Regex ConvertDate = new(@"\(CONVERT\(\[datetime\],CONVERT\(\[varchar\],getdate\(\),\(1\)\),\(1\)\)\)");
            private static readonly Regex ConvertTime = new(@"\(CONVERT\(\[datetime\],CONVERT\(\[varchar\],getdate\(\),\(14\)\),\(14\)\)\)");

            public override void ConnectionOpened(DbConnection connection, ConnectionEndEventData eventData) => Register(connection);

            public override Task ConnectionOpenedAsync(DbConnection connection, ConnectionEndEventData eventData, CancellationToken cancellationToken = default)
            {
                Register(connection);
                return Task.CompletedTask;
            }

            private static void Register(DbConnection connection)
            {
                var sqlite = (SqliteConnection)connection;
                sqlite.CreateFunction("getdate", () => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), isDeterministic: false);
                sqlite.CreateFunction("newid", () => Guid.NewGuid().ToString().ToUpperInvariant(), isDeterministic: false);
            }

            public InterceptionResult<int> NonQueryExecuting(DbCommand command, CommandEventData eventData, InterceptionResult<int> result)
            {
                command.CommandText = Rewrite(command.CommandText);
                return result;
            }

            public ValueTask<InterceptionResult<int>> NonQueryExecutingAsync(DbCommand command, CommandEventData eventData, InterceptionResult<int> result, CancellationToken cancellationToken = default)
            {
                command.CommandText = Rewrite(command.CommandText);
                return ValueTask.FromResult(result);
            }

            private static string Rewrite(string sql)
            {
                sql = Index.Replace(sql, m => $"CREATE {m.Groups[1].Value}INDEX \"{m.Groups[3].Value}_{m.Groups[2].Value}\" ON \"{m.Groups[3].Value}\"");
                sql = ConvertDate.Replace(sql, "(date(getdate()))");
                return ConvertTime.Replace(sql, "('1900-01-01 ' || time(getdate()))");
            }
        }
    }

    /// <summary>The factory a host registers with AddDbContextFactory, on a SQLite database.</summary>
    public sealed class SqliteContextFactory<T> : IDbContextFactory<T> where T : DbContext
    {
        private readonly DbContextOptions<T> options;

        public SqliteContextFactory(string connectionString) => options = SqlServerOnSqlite.Options<T>(connectionString);

        public T CreateDbContext() => (T)Activator.CreateInstance(typeof(T), options)!;
    }
}
