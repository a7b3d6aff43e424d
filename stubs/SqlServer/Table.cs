// Stand-in for SQL Server: just enough TDS for System.Data.SqlClient, tables kept in memory.
using System.Collections.Generic;

namespace Stubs.SqlServer
{
    internal class Table
    {
        public List<string> Columns { get; } = new List<string>();

        public List<Dictionary<string, string>> Rows { get; } = new List<Dictionary<string, string>>();

        /// <summary>
        /// New columns are added on insert; SQL Server rejects unknown columns.
        /// </summary>
        public void Insert(List<KeyValuePair<string, string>> values)
        {
            var row = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> value in values)
            {
                if (!Columns.Contains(value.Key)) Columns.Add(value.Key);
                row[value.Key] = value.Value;
            }
            Rows.Add(row);
        }
    }
}
