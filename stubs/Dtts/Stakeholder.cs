// Stand-in for the DTTS server: a stakeholder of data.json.
namespace Stubs.Dtts
{
    public class Stakeholder
    {
        public string GLN { get; set; }
        public string NAME { get; set; }
        public int TYPE { get; set; }
        public string CITYID { get; set; }
        public string ADDRESS { get; set; }
        public bool ACTIVE { get; set; }
    }
}
