/*
 * Holds one static IDataBase.IDataBase reference that any code can read or replace.
 */
namespace SolraVel
{
    public static class cSingletone
    {
        public static IDataBase.IDataBase db { get; set; }
    }
}
