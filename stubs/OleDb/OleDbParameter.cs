// Stands in for the Jet engine and System.Data.OleDb under Mono (Mono's OleDb is not
// implemented, and Jet exists only on Windows): a parameter value that the stand-in
// OleDbCommand hands to SQLite through Mono.Data.Sqlite. Its name is not kept: parameters
// bind by position, as with OleDb.
using System;

namespace System.Data.OleDb
{
    public sealed class OleDbParameter
    {
        private readonly OleDbType type;
        private readonly bool typed;

        public OleDbParameter(string name, OleDbType dataType)
        {
            type = dataType;
            typed = true;
        }

        public OleDbParameter(string name, OleDbType dataType, int size)
            : this(name, dataType)
        {
        }

        internal OleDbParameter(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        /// <summary>
        /// The value converted to the declared type, as OleDb converts it before it reaches
        /// Jet; a parameter made by AddWithValue keeps its value as it is.
        /// </summary>
        internal object BindValue()
        {
            if (Value == null || Value is DBNull)
            {
                return DBNull.Value;
            }
            if (!typed)
            {
                return Value;
            }
            switch (type)
            {
                case OleDbType.Integer:
                    return Convert.ToInt32(Value);
                case OleDbType.SmallInt:
                    return Convert.ToInt16(Value);
                case OleDbType.Double:
                    return Convert.ToDouble(Value);
                case OleDbType.Decimal:
                    return Convert.ToDecimal(Value);
                case OleDbType.Date:
                    return Convert.ToDateTime(Value);
                case OleDbType.Boolean:
                    return Convert.ToBoolean(Value);
                default:
                    return Value.ToString();
            }
        }
    }
}
