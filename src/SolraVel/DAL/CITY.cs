/*
 * Wraps a city's region ID, city ID and name as parameters and runs the PrsdCITY procedure,
 * returning the helper's integer result.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
namespace SolraVel.DAL
{
    public class CITY
    {
        /// <summary>
        /// Created at construction from cSingletone.db, so each instance holds its own helper.
        /// </summary>
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);
        public int FSave(Entity.CITY obj)
        {
            List<SqlParameter> prm = new List<SqlParameter>
            {
                new SqlParameter("@RegionID",obj.RegionID),
                new SqlParameter("@CityID",obj.CityID),
                new SqlParameter("@CityName",obj.CityName),
            };
            return helper.executeProcedure("PrsdCITY", prm);
        }
    }
}
