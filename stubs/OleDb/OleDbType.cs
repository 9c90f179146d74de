// Stands in for the Jet engine and System.Data.OleDb under Mono (Mono's OleDb is not
// implemented, and Jet exists only on Windows): the parameter types the code names, with
// OleDb's values. The stand-in OleDbParameter converts a value to its type before it hands
// it to SQLite through Mono.Data.Sqlite.
namespace System.Data.OleDb
{
    public enum OleDbType
    {
        SmallInt = 2,
        Integer = 3,
        Double = 5,
        Date = 7,
        Boolean = 11,
        Decimal = 14,
        VarChar = 200,
        LongVarChar = 201
    }
}
