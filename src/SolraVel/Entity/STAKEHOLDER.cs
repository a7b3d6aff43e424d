/*
 * Holds one stakeholder row entirely as strings, including ISACTIVE, which is therefore not a
 * bool.
 */
namespace SolraVel.Entity
{
    public class STAKEHOLDER
    {
        public string GLN { get; set; }
        public string STAKEHOLDERNAME { get; set; }
        public string CITYNAME { get; set; }
        public string DISTRICTNAME { get; set; }
        public string ADDRESS { get; set; }
        public string ISACTIVE { get; set; }
    }
}
