// Stands in for the Jet engine and System.Data.OleDb under Mono (Mono's OleDb is not
// implemented, and Jet exists only on Windows): this reader holds the rows that SQLite
// returned through Mono.Data.Sqlite. It reads them all at once and lets SQLite go, so a reader
// left open never keeps the database busy for later inserts. Column types are reported as
// Jet would report them, from the declared column type even when there are no rows:
// INTEGER gives Int32 (not SQLite's Int64), TEXT/VARCHAR String, DATETIME DateTime, and so on.
using System;
using System.Collections.Generic;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : IDisposable
    {
        private readonly string[] names;
        private readonly Type[] types;
        private readonly List<object[]> rows = new List<object[]>();
        private readonly OleDbConnection closeConnection;
        private int position = -1;

        internal OleDbDataReader(SqliteDataReader reader, OleDbConnection closeConnection)
        {
            this.closeConnection = closeConnection;
            int count = reader.FieldCount;
            names = new string[count];
            types = new Type[count];
            for (int i = 0; i < count; i++)
            {
                names[i] = reader.GetName(i);
                types[i] = DeclaredType(reader.GetDataTypeName(i));
            }
            while (reader.Read())
            {
                object[] row = new object[count];
                for (int i = 0; i < count; i++)
                {
                    try
                    {
                        row[i] = reader.GetValue(i);
                    }
                    catch (FormatException)
                    {
                        // A DATETIME column holding text that is not a date.
                        row[i] = reader.GetString(i);
                    }
                }
                rows.Add(row);
            }
            // Runs whatever statements of the batch follow the first result.
            while (reader.NextResult())
            {
            }
            for (int i = 0; i < count; i++)
            {
                SetColumnType(i);
            }
        }

        internal int FieldCount
        {
            get { return names.Length; }
        }

        internal string GetName(int i)
        {
            return names[i];
        }

        public object this[int i]
        {
            get
            {
                if (position < 0 || position >= rows.Count)
                {
                    throw new InvalidOperationException("No data exists for the row/column.");
                }
                return rows[position][i];
            }
        }

        public object this[string name]
        {
            get { return this[Ordinal(name)]; }
        }

        public bool Read()
        {
            if (position < rows.Count)
            {
                position++;
            }
            return position < rows.Count;
        }

        public Type GetFieldType(int i)
        {
            return types[i];
        }

        public void Close()
        {
            if (closeConnection != null)
            {
                closeConnection.Close();
            }
        }

        public void Dispose()
        {
            Close();
        }

        private int Ordinal(string name)
        {
            for (int i = 0; i < names.Length; i++)
            {
                if (names[i] == name)
                {
                    return i;
                }
            }
            for (int i = 0; i < names.Length; i++)
            {
                if (string.Equals(names[i], name, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            throw new IndexOutOfRangeException(name);
        }

        /// <summary>
        /// The .NET type Jet gives a column of this declared type, or null for an expression
        /// column (no declared type), whose type then comes from its values.
        /// </summary>
        private static Type DeclaredType(string declared)
        {
            string name = (declared ?? string.Empty).ToUpperInvariant();
            if (name.Length == 0)
            {
                return null;
            }
            if (name.Contains("INT") || name.Contains("COUNTER"))
            {
                return typeof(int);
            }
            if (name.Contains("CHAR") || name.Contains("TEXT") || name.Contains("MEMO") || name.Contains("CLOB"))
            {
                return typeof(string);
            }
            if (name.Contains("DATE") || name.Contains("TIME"))
            {
                return typeof(DateTime);
            }
            if (name.Contains("REAL") || name.Contains("FLOA") || name.Contains("DOUB"))
            {
                return typeof(double);
            }
            if (name.Contains("DEC") || name.Contains("NUM") || name.Contains("MONEY") || name.Contains("CURRENCY"))
            {
                return typeof(decimal);
            }
            if (name.Contains("BOOL") || name.Contains("BIT") || name.Contains("YESNO"))
            {
                return typeof(bool);
            }
            return null;
        }

        /// <summary>
        /// Settles the column's type and converts its values to it: whole numbers become Int32
        /// when they fit, and a column whose values do not all convert is given as text.
        /// </summary>
        private void SetColumnType(int i)
        {
            Type type = types[i];
            if (type == null)
            {
                type = typeof(string);
                foreach (object[] row in rows)
                {
                    if (!(row[i] is DBNull))
                    {
                        type = row[i] is long ? typeof(int) : row[i].GetType();
                        break;
                    }
                }
            }
            if (type == typeof(int))
            {
                foreach (object[] row in rows)
                {
                    if (row[i] is long && ((long)row[i] < int.MinValue || (long)row[i] > int.MaxValue))
                    {
                        type = typeof(long);
                    }
                }
            }
            object[] values = new object[rows.Count];
            for (int r = 0; r < rows.Count; r++)
            {
                object value = rows[r][i];
                try
                {
                    values[r] = value is DBNull ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    if (type == typeof(string))
                    {
                        throw;
                    }
                    types[i] = typeof(string);
                    SetColumnType(i);
                    return;
                }
            }
            for (int r = 0; r < rows.Count; r++)
            {
                rows[r][i] = values[r];
            }
            types[i] = type;
        }
    }
}
