// Stands in for the Jet engine and System.Data.OleDb under Mono (Mono's OleDb is not
// implemented, and Jet exists only on Windows): this adapter fills a DataSet from the rows
// that SQLite returns through Mono.Data.Sqlite, with the column types the stand-in
// OleDbDataReader reports.
using System;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter
    {
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            selectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        /// <summary>
        /// Fills the table named "Table" and returns the number of rows added. As with OleDb, a
        /// closed connection is opened for the fill and closed again afterwards.
        /// </summary>
        public int Fill(DataSet dataSet)
        {
            OleDbConnection connection = selectCommand.Connection;
            bool opened = false;
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
                opened = true;
            }
            try
            {
                OleDbDataReader reader = selectCommand.ExecuteReader();
                DataTable table = dataSet.Tables.Contains("Table") ? dataSet.Tables["Table"] : dataSet.Tables.Add("Table");
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (!table.Columns.Contains(reader.GetName(i)))
                    {
                        table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                    }
                }
                int count = 0;
                while (reader.Read())
                {
                    DataRow row = table.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        row[reader.GetName(i)] = reader[i];
                    }
                    table.Rows.Add(row);
                    count++;
                }
                reader.Close();
                return count;
            }
            finally
            {
                if (opened)
                {
                    connection.Close();
                }
            }
        }
    }
}
