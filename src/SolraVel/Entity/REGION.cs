/*
 * Holds one region's identifier and name, with no list of cities.
 */
namespace SolraVel.Entity
{
    public class REGION
    {
        public string RegionID { get; set; }
        public string RegionName { get; set; }
    }
}
