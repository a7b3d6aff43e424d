/*
 * Runs stored procedures and ad hoc queries against SQL Server. Every call opens a new connection
 * from the supplied IDataBase and disposes of it before returning.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SolraVel.DALHelper
{
    public class cSQLHelper
    {
        private IDataBase.IDataBase db;

        public cSQLHelper(IDataBase.IDataBase db)
        {
            this.db = db;
        }

        public int executeProcedure(string name, List<SqlParameter> prm)
        {
            using (SqlConnection conn = new SqlConnection(db.ConnectionString))
            using (SqlCommand cmd = new SqlCommand(name, conn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // A null prm list throws NullReferenceException here, before any connection is
                // opened.
                cmd.Parameters.AddRange(prm.ToArray());
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        public DataTable executeQuery(string sql)
        {
            DataTable dt = new DataTable();
            using (SqlConnection conn = new SqlConnection(db.ConnectionString))
            using (SqlDataAdapter da = new SqlDataAdapter(sql, conn))
            {
                // Fill opens and closes the still-closed connection itself, so no explicit Open is
                // needed.
                da.Fill(dt);
            }
            return dt;
        }
    }
}
