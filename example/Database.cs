/*
 * Holds a settable connection string exposed through the IDataBase interface.
 */
namespace SolraVel.Example
{
    public class Database : IDataBase.IDataBase
    {
        public string ConnectionString { get; set; }
    }
}
