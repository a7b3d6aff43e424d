/*
 * Saves one error code and its two description fields through PrsdErrorCode. It also reads every
 * row of torladorErrorCode back into a list of entity objects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using SolraVel.Entity;
using System.Data;

namespace SolraVel.DAL
{
    public class ErrorCode
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);
        public int FSave(Entity.ErrorCode obj)
        {
            List<SqlParameter> prm = new List<SqlParameter>
            {
                new SqlParameter("@CODE",obj.CODE),
                new SqlParameter("@DESCRIPTION_AR",obj.DESCRIPTION_AR),
                new SqlParameter("@DESCRIPTION_EN",obj.DESCRIPTION_EN),

            };
            return helper.executeProcedure("PrsdErrorCode", prm);
        }

        /// <summary>
        /// Runs an unfiltered select, so every row of the table is returned. Each named column must
        /// exist or the DataRow indexer throws, and each value is turned into text with ToString.
        /// </summary>
        public List<Entity.ErrorCode> Load() {

            List<Entity.ErrorCode> erl = new List<Entity.ErrorCode>();
            DataTable dt = helper.executeQuery("Select * from torladorErrorCode");
            // An empty table yields an empty list, not null.
            foreach (DataRow dr in dt.Rows)
            {
                erl.Add(new Entity.ErrorCode 
                { 
                    CODE=dr["CODE"].ToString(),
                    DESCRIPTION_AR=dr["DESCRIPTION_AR"].ToString(),
                    DESCRIPTION_EN=dr["DESCRIPTION_EN"].ToString()
                });
            }
            return erl;
        }

    }
}
