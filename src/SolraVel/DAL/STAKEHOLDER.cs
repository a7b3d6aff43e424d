/*
 * Sends a stakeholder's GLN, name, city, district and address to PrsdSTAKEHOLDER, returning the
 * helper's integer result.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
namespace SolraVel.DAL
{
    public class STAKEHOLDER
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);
        public int FSave(Entity.STAKEHOLDER obj)
        {
            // Location is passed by city and district name rather than by any ID field.
            List<SqlParameter> prm = new List<SqlParameter>
            {
                
                new SqlParameter("@GLN",obj.GLN),
                new SqlParameter("@STAKEHOLDERNAME",obj.STAKEHOLDERNAME),
                new SqlParameter("@CITYNAME",obj.CITYNAME),
                new SqlParameter("@DISTRICTNAME",obj.DISTRICTNAME),
                new SqlParameter("@ADDRESS",obj.ADDRESS),
               
            };
            return helper.executeProcedure("PrsdSTAKEHOLDER", prm);
        }
    }
}
