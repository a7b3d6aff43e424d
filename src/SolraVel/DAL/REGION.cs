/*
 * Passes a region's ID and name to the PrsdREGION procedure through a helper built on
 * cSingletone.db.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
namespace SolraVel.DAL
{
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly.
    /// </summary>
    class REGION
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);
        public int FSave(Entity.REGION obj)
        {
            List<SqlParameter> prm = new List<SqlParameter>
            {
                new SqlParameter("@RegionID",obj.RegionID),
                new SqlParameter("@RegionName",obj.RegionName),
            };
            return helper.executeProcedure("PrsdREGION", prm);
        }
    }
}
