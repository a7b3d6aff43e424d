using System.Data;
using SolraVel.DALHelper;
using Stubs.SqlServer;

namespace SolraVel.Tests
{
    // Starts the SQL Server stand-in once, on a free 127.0.0.1 port, for cSingletone.db.
    public class SqlServer : IDataBase.IDataBase
    {
        /// <summary>
        /// Created once per run and shared by every test, so rows one test saves stay visible to
        /// the others.
        /// </summary>
        public static readonly SqlServer Db = Start();

        public string ConnectionString { get; private set; }

        private static SqlServer Start()
        {
            TdsServer server = new TdsServer(0);
            server.Start();
            return new SqlServer { ConnectionString = "Data Source=127.0.0.1," + server.Port + ";User ID=sa;Password=x;Encrypt=false" };
        }

        public static DataTable Rows(string table)
        {
            return new cSQLHelper(Db).executeQuery("select * from " + table);
        }
    }
}
