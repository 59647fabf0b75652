// Stand-in for System.Data.OleDb.OleDbType: the parameter types the program names; Empty means the
// type follows the value.
namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Empty = 0,
        Date = 7
    }
}
