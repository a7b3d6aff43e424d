/*
 * Declares the read-only connection string that cSQLHelper opens its connections with.
 */
namespace IDataBase
{
    public interface IDataBase
    {
        string ConnectionString { get; }
    }
}
