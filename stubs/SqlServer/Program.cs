// Stand-in for SQL Server: just enough TDS for System.Data.SqlClient, tables kept in memory.
using System;
using System.Threading;

namespace Stubs.SqlServer
{
    internal static class Program
    {
        public static void Main(string[] args)
        {
            var server = new TdsServer(int.Parse(args[0]));
            server.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
