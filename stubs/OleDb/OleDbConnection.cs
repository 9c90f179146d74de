// Stands in for the Jet engine and System.Data.OleDb under Mono (Mono's OleDb is not
// implemented, and Jet exists only on Windows): this connection hands the work to SQLite
// through Mono.Data.Sqlite. Of the Jet connection string it keeps only the Data Source, the
// path of the database file, which must already exist.
using System;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = DataSource(connectionString);
            builder.FailIfMissing = true;
            // Seconds to wait while another connection writes, instead of failing at once.
            builder.DefaultTimeout = 30;
            Sqlite = new SqliteConnection(builder.ToString());
        }

        public ConnectionState State
        {
            get { return Sqlite.State; }
        }

        public void Open()
        {
            Sqlite.Open();
        }

        public void Close()
        {
            Sqlite.Close();
        }

        public void Dispose()
        {
            Close();
        }

        private static string DataSource(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                int equals = part.IndexOf('=');
                if (equals > 0 && string.Equals(part.Substring(0, equals).Trim(), "Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    return part.Substring(equals + 1).Trim();
                }
            }
            throw new ArgumentException("The connection string has no Data Source.");
        }
    }
}
