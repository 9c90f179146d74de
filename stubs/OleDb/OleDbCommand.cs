// Stands in for the Jet engine and System.Data.OleDb under Mono (Mono's OleDb is not
// implemented, and Jet exists only on Windows): this command hands the work to SQLite through
// Mono.Data.Sqlite. As with OleDb, parameters bind by position: the n-th @name placeholder
// takes the n-th parameter, whatever its name. Only the Jet SQL that the code uses is turned
// into SQLite's: "select top N ..." gets "limit N" instead, and @@IDENTITY becomes
// last_insert_rowid(). A batch such as "insert ...;select @@IDENTITY" runs statement by
// statement.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : IDisposable
    {
        private static readonly Regex SelectTop = new Regex(@"^\s*select\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);

        private readonly string commandText;
        internal readonly OleDbConnection Connection;
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            commandText = cmdText;
            Connection = connection;
        }

        public OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = CreateSqliteCommand())
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The first column of the first row, or null when the command returns no row.
        /// </summary>
        public object ExecuteScalar()
        {
            OleDbDataReader reader = ExecuteReader();
            object value = reader.Read() ? reader[0] : null;
            reader.Close();
            return value;
        }

        public OleDbDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            using (SqliteCommand command = CreateSqliteCommand())
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                bool closeConnection = (behavior & CommandBehavior.CloseConnection) != 0;
                return new OleDbDataReader(reader, closeConnection ? Connection : null);
            }
        }

        public void Dispose()
        {
        }

        private SqliteCommand CreateSqliteCommand()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("The command needs an open connection.");
            }
            int placeholders;
            SqliteCommand command = Connection.Sqlite.CreateCommand();
            command.CommandText = Translate(commandText, out placeholders);
            if (placeholders > parameters.Count)
            {
                throw new InvalidOperationException("No value given for one or more required parameters.");
            }
            for (int i = 0; i < placeholders; i++)
            {
                command.Parameters.AddWithValue("@p" + i, parameters[i].BindValue());
            }
            return command;
        }

        /// <summary>
        /// Renames the placeholders outside quotes to @p0, @p1, ... in order of appearance,
        /// replaces @@IDENTITY and moves "top N" of each statement to a "limit N" at its end.
        /// </summary>
        private static string Translate(string sql, out int placeholders)
        {
            placeholders = 0;
            List<string> statements = new List<string>();
            StringBuilder statement = new StringBuilder();
            char quote = '\0';
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (quote != '\0')
                {
                    statement.Append(c);
                    if (c == quote)
                    {
                        quote = '\0';
                    }
                }
                else if (c == '\'' || c == '"' || c == '[')
                {
                    quote = c == '[' ? ']' : c;
                    statement.Append(c);
                }
                else if (c == ';')
                {
                    statements.Add(statement.ToString());
                    statement.Length = 0;
                }
                else if (c == '@')
                {
                    int start = i + 1 < sql.Length && sql[i + 1] == '@' ? i + 2 : i + 1;
                    int end = start;
                    while (end < sql.Length && (char.IsLetterOrDigit(sql[end]) || sql[end] == '_'))
                    {
                        end++;
                    }
                    string name = sql.Substring(start, end - start);
                    if (start == i + 2 && string.Equals(name, "IDENTITY", StringComparison.OrdinalIgnoreCase))
                    {
                        statement.Append("last_insert_rowid()");
                    }
                    else if (start == i + 1 && name.Length > 0)
                    {
                        statement.Append("@p" + placeholders);
                        placeholders++;
                    }
                    else
                    {
                        statement.Append(sql, i, end - i);
                    }
                    i = end - 1;
                }
                else
                {
                    statement.Append(c);
                }
            }
            statements.Add(statement.ToString());

            List<string> result = new List<string>();
            foreach (string text in statements)
            {
                if (text.Trim().Length == 0)
                {
                    continue;
                }
                Match top = SelectTop.Match(text);
                if (top.Success)
                {
                    result.Add("select " + text.Substring(top.Length).TrimEnd() + " limit " + top.Groups[1].Value);
                }
                else
                {
                    result.Add(text);
                }
            }
            return string.Join(";", result.ToArray());
        }
    }
}
