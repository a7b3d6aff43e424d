/*
 * Holds one city row together with the identifier of its region.
 */
namespace SolraVel.Entity
{
    public class CITY
    {
        public string RegionID { get; set; }
        public string CityID { get; set; }
        public string CityName { get; set; }
    }
}
