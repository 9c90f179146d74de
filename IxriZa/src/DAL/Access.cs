/*
 * Wraps one OLE DB connection to a Jet database file whose path comes from the DBPath app setting
 * and is resolved against the current web request. The public dbconn is shared by every method.
 * Readers and adapters run on it, and each write method closes it in its finally block through
 * Dispose. Reads and deletes reopen it when they find it closed. Inserts and updates get it
 * reopened by the type lookup in Get_dbType, so one instance can serve several calls in a row.
 */
using System;
using System.Data;
using System.Web;
using System.Data.OleDb;
using System.Text;
using System.Web.Configuration;

namespace IxriZa.DAL
{
    public class Access : IDisposable
    {
        private string Mdb_connstr = string.Empty;
        /// <summary>
        /// Public and shared by every command here; Dispose only closes it, so later calls reopen
        /// this same object rather than replacing it.
        /// </summary>
        public OleDbConnection dbconn = null;

        public Access()//构造函数
        {
            // MapPath turns the configured path into a disk path, so construction needs
            // HttpContext.Current and fails outside a web request.
            string dbPath = WebConfigurationManager.AppSettings["DBPath"];
            Mdb_connstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + HttpContext.Current.Server.MapPath(dbPath);
            dbconn = new OleDbConnection(Mdb_connstr);
            if (dbconn.State == ConnectionState.Closed)
                dbconn.Open();
        }

        /// <summary>
        /// Fills a new DataSet with every result set of the query; the adapter leaves the already
        /// opened connection open.
        /// </summary>
        public DataSet ExecuteDataSet(string sqlstr)//数据库连接
        {
            if (dbconn.State == ConnectionState.Closed) dbconn.Open();
            OleDbCommand cmd = new OleDbCommand(sqlstr, dbconn);
            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            DataSet ds = new DataSet();
            da.Fill(ds);
            return ds;
        }

        /// <summary>
        /// Returns a live reader on the shared connection; the caller must close it before the
        /// connection can run another command, as getFieldValue and Get_dbType do.
        /// </summary>
        public OleDbDataReader ExecuteDataReader(string sqlstr)//数据库连接
        {
            if (dbconn.State == ConnectionState.Closed) dbconn.Open();
            OleDbCommand cmd = new OleDbCommand(sqlstr, dbconn);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Fills a throwaway DataSet only to count rows and returns the adapter so the caller can
        /// fill its own target. rowCount is the row count of the first result table, so the query
        /// must return one.
        /// </summary>
        public OleDbDataAdapter ExecuteDataAdapter(string sqlstr, out int rowCount)
        {
            if (dbconn.State == ConnectionState.Closed) dbconn.Open();

            OleDbDataAdapter da = new OleDbDataAdapter(sqlstr, dbconn);
            DataSet ds = new DataSet();

            da.Fill(ds);

            rowCount = ds.Tables[0].Rows.Count;
            ds.Dispose();
            return da;
        }

        /// <summary>
        /// Returns the first column of the first row as text, or null when no row comes back; a
        /// database NULL in that cell gives an empty string, since DBNull.ToString returns one.
        /// </summary>
        public string getFieldValue(string sql)
        {

            string result = null;
            OleDbDataReader dr = ExecuteDataReader(sql);

            if (dr.Read())
            {
                result = dr[0].ToString();
            }

            dr.Close();
            dr.Dispose();
            return result;
        }

        /// <summary>
        /// FromAndWhere must begin with the from clause. For example, "from T where id=1" with
        /// fields "a","b" gives "select a,b from T where id=1", and no fields gives "select * from
        /// T where id=1". Text is joined as given, without quoting.
        /// </summary>
        public string Get_DbSQL(string FromAndWhere, params string[] Fields)
        {
            StringBuilder SqlStr = new StringBuilder();
            //判断字段数是否为零
            if (Fields.Length > 0)
            {
                foreach (string field in Fields)
                {
                    SqlStr.Append(field + ",");
                }
                //替换最后一个逗号
                SqlStr.Remove(SqlStr.Length - 1, 1);
            }
            else
            {
                SqlStr.Append("*");
            }

            SqlStr.Insert(0, "select ");
            SqlStr.Append(" " + FromAndWhere);
            return SqlStr.ToString();

        }

        /// <summary>
        /// Same as above with a top clause: TopNum 5 with fields "a","b" gives "select top 5 a,b "
        /// followed by FromAndWhere.
        /// </summary>
        public string Get_DbSQL(string FromAndWhere, int TopNum, params string[] Fields)//new overloads..
        {
            StringBuilder SqlStr = new StringBuilder();
            //判断字段数是否为零
            if (Fields.Length > 0)
            {
                foreach (string field in Fields)
                {
                    SqlStr.Append(field + ",");
                }
                //替换最后一个逗号
                SqlStr.Remove(SqlStr.Length - 1, 1);
            }
            else
            {
                SqlStr.Append("*");
            }

            SqlStr.Insert(0, "select top " + TopNum.ToString() + " ");
            SqlStr.Append(" " + FromAndWhere);
            return SqlStr.ToString();
        }


        /// <summary>
        /// Learns the column's .NET type from a one-row select, which works even on an empty table.
        /// It maps that type to an OleDbType, sets the parameter size and converts FieldValue to
        /// that type in place. Unlisted types stay VarChar with size and value as passed. A null
        /// FieldValue throws from ToString, and text that does not parse as the column type throws
        /// from Convert.
        /// </summary>
        private OleDbType Get_dbType(string TableName, string Field, ref int myTableFieldSize, ref object FieldValue)
        {//只判断了常用的数据类型

            string sql = string.Format("select top 1 {0} from {1}", Field, TableName);
            // The reader is closed as soon as the type is known, so the shared connection is free
            // for the caller's next command.
            OleDbDataReader dr = ExecuteDataReader(sql);
            string dr_type = dr.GetFieldType(0).FullName;
            dr.Close();

            OleDbType myTableFieldType = OleDbType.VarChar;
            switch (dr_type)
            {
                case "System.String"://nvarchar,char,nchar

                    myTableFieldType = OleDbType.VarChar;
                    // Size is this value's length, not the column's declared width: "abc" gives 3.
                    myTableFieldSize = FieldValue.ToString().Length;
                    FieldValue = FieldValue.ToString();

                    break;
                case "System.Decimal":
                    myTableFieldType = OleDbType.Decimal;
                    myTableFieldSize = 10;
                    FieldValue = Convert.ToDecimal(FieldValue.ToString());
                    break;
                case "System.DateTime":
                    myTableFieldType = OleDbType.Date;
                    myTableFieldSize = 12;
                    FieldValue = Convert.ToDateTime(FieldValue.ToString());
                    break;
                case "System.Double":
                    myTableFieldType = OleDbType.Double;
                    myTableFieldSize = 8;
                    FieldValue = Convert.ToDouble(FieldValue.ToString());
                    break;
                case "System.Int32":
                    myTableFieldType = OleDbType.Integer;
                    myTableFieldSize = 4;
                    FieldValue = Convert.ToInt32(FieldValue.ToString());
                    break;
                case "System.Boolean"://bit
                    myTableFieldType = OleDbType.Boolean;
                    myTableFieldSize = 1;
                    // Converted without ToString; for the string values that inserts and updates
                    // pass in, only "True" or "False" text, in any letter case, is accepted.
                    FieldValue = Convert.ToBoolean(FieldValue);
                    break;
            }
            return myTableFieldType;
        }

        public int DataInsert(string[] FieldValues, object TableName, params string[] Fields)//FieldValues对应Fields..
        {
            int i = 0;
            StringBuilder Sqlstr = new StringBuilder();
            StringBuilder Sqlstr_values = new StringBuilder();

            if (Fields.Length > 0)
            {
                foreach (string field in Fields)
                {
                    Sqlstr.Append(field + ",");
                    Sqlstr_values.Append("@" + field + ",");
                }
                Sqlstr.Remove(Sqlstr.Length - 1, 1);
                Sqlstr_values.Remove(Sqlstr_values.Length - 1, 1);
            }
            else
            {
                throw new Exception("Fields Error!");
            }

            string sql = string.Format("insert into {0}({1}) values({2})", TableName.ToString(), Sqlstr.ToString(), Sqlstr_values.ToString());
            OleDbCommand cmd = new OleDbCommand(sql, dbconn);

            // OLE DB binds parameters by position, not by name, so they are added in the same
            // Fields order that produced the placeholders.
            for (int e = 0; e < Fields.Length; e++)
            {
                int myTableFieldSize = 0;
                object myFieldValue = FieldValues[e];
                OleDbType myTableFieldType = Get_dbType(TableName.ToString(), Fields[e], ref myTableFieldSize, ref myFieldValue);

                cmd.Parameters.Add("@" + Fields[e], myTableFieldType, myTableFieldSize).Value = myFieldValue;
            }
            // On failure the command and connection are closed and a new Exception carrying only
            // the original message is thrown.
            try
            {
                i = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                cmd.Dispose();
                this.Dispose();
                throw new Exception(ex.Message);
            }
            finally
            {
                cmd.Dispose();
                this.Dispose();
            }

            return i;
        }

        public int DataUpdate(string TableName, string IndexField, int IndexFieldValue, string[] UpdateFieldValue, params string[] Fields)//更新
        {
            int i = 0;
            StringBuilder Sqlstr = new StringBuilder();
            if (Fields.Length > 0)
            {
                foreach (string field in Fields)
                {
                    Sqlstr.Append(field + "=@" + field + ",");
                }
                Sqlstr.Remove(Sqlstr.Length - 1, 1);
            }
            else
            {
                throw new Exception("Fields Error!");
            }

            string sql = string.Format("update {0} set {1} where {2}={3}", TableName, Sqlstr.ToString(), IndexField, IndexFieldValue);
            OleDbCommand cmd = new OleDbCommand(sql, dbconn);
            for (int e = 0; e < Fields.Length; e++)
            {
                int myTableFieldSize = 0;
                object myFieldValue = UpdateFieldValue[e];
                OleDbType myTableFieldType = Get_dbType(TableName, Fields[e], ref myTableFieldSize, ref myFieldValue);

                cmd.Parameters.Add("@" + Fields[e], myTableFieldType, myTableFieldSize).Value = myFieldValue;
            }
            try
            {
                i = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception("更新错误:请与管理员联系！\n\n" + ex.Message);
            }
            finally
            {
                cmd.Dispose();
                this.Dispose();
            }
            return i;
        }

        /// <summary>
        /// String key variant: the key is bound as a parameter, and a null key is sent as an empty
        /// string.
        /// </summary>
        public int DataUpdate(string TableName, string IndexField, string IndexFieldValue, string[] UpdateFieldValue, params string[] Fields)//new overloads
        {
            int i = 0;
            StringBuilder Sqlstr = new StringBuilder();
            if (Fields.Length > 0)
            {
                foreach (string field in Fields)
                {
                    Sqlstr.Append(field + "=@" + field + ",");
                }
                Sqlstr.Remove(Sqlstr.Length - 1, 1);
            }
            else
            {
                throw new Exception("Fields Error!");
            }


            string sql = string.Format("update {0} set {1} where {2}=@IndexFieldValue", TableName, Sqlstr.ToString(), IndexField);//update 表名 set 列名=列值 where 列名=值
            OleDbCommand cmd = new OleDbCommand(sql, dbconn);
            for (int e = 0; e < Fields.Length; e++)
            {
                int myTableFieldSize = 0;
                object myFieldValue = UpdateFieldValue[e];
                OleDbType myTableFieldType = Get_dbType(TableName, Fields[e], ref myTableFieldSize, ref myFieldValue);

                cmd.Parameters.Add("@" + Fields[e], myTableFieldType, myTableFieldSize).Value = myFieldValue;
            }
            // Added last because @IndexFieldValue is the last placeholder in the statement and
            // binding is positional.
            cmd.Parameters.AddWithValue("@IndexFieldValue", IndexFieldValue ?? string.Empty);

            try
            {
                i = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception("更新错误:请与管理员联系！\n\n" + ex.Message);
            }
            finally
            {
                cmd.Dispose();
                this.Dispose();
            }

            return i;
        }

        /// <summary>
        /// Deletes rows whose IDField equals the bound value, sending null as an empty string, and
        /// returns the affected count; the connection is closed afterwards.
        /// </summary>
        public int DataDelete(string TableName, string IDField, string IDFieldValue)
        {
            if (dbconn.State == ConnectionState.Closed) dbconn.Open();
            int i = 0;
            string sql = string.Format("delete from {0} where {1}=@IDFieldValue", TableName, IDField);
            OleDbCommand cmd = new OleDbCommand(sql, dbconn);
            cmd.Parameters.AddWithValue("@IDFieldValue", IDFieldValue ?? string.Empty);
            try
            {
                i = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                cmd.Dispose();
                this.Dispose();
            }
            return i;
        }

        /// <summary>
        /// Like the string overload, this one reopens the connection first, so it still works
        /// after an earlier write closed it.
        /// </summary>
        public int DataDelete(string TableName, string IDField, int IDFieldValue)
        {
            if (dbconn.State == ConnectionState.Closed) dbconn.Open();
            int i = 0;
            // The integer goes straight into the text: table T, field ID and value 7 give "delete
            // from T where ID=7".
            string sql = string.Format("delete from {0} where {1}={2}", TableName, IDField, IDFieldValue.ToString());
            OleDbCommand cmd = new OleDbCommand(sql, dbconn);
            try
            {
                i = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                cmd.Dispose();
                this.Dispose();
            }
            return i;
        }

        /// <summary>
        /// Adds a column named FieldName, typed like Row's value, to Dt and writes that value's
        /// text into Dt's first row. Dt must already hold a row and lack a column of that name, or
        /// the DataTable throws.
        /// </summary>
        public void GetField(DataRow Row, string FieldName, ref DataTable Dt)
        {
            string txtText = Row[FieldName].ToString();

            //创建列
            DataColumn dc = new DataColumn();
            dc.ColumnName = FieldName;
            dc.DataType = Row[FieldName].GetType();

            Dt.Columns.Add(dc);

            //创建行
            Dt.Rows[0][FieldName] = txtText;
        }

        /// <summary>
        /// Runs any non-query text as given and returns the affected row count, rethrowing failures
        /// with a fixed prefix message; the connection is closed afterwards.
        /// </summary>
        public int ExecuteSql(string sql)
        {
            int i = 0;
            if (dbconn.State == ConnectionState.Closed) dbconn.Open();
            OleDbCommand cmd = new OleDbCommand(sql, dbconn);
            try
            {
                i = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception("执行ExecuteSQL时错误:请与管理员联系！\n\n" + ex.Message);
            }
            finally
            {
                cmd.Dispose();
                this.Dispose();
            }
            return i;
        }

        /// <summary>
        /// Only closes the connection and never releases it, which lets later calls on this
        /// instance reopen it; an already closed connection is left alone.
        /// </summary>
        public void Dispose()
        {
            if (dbconn.State == ConnectionState.Open) dbconn.Close();
        }
    }
}
