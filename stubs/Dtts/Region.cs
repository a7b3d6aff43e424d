// Stand-in for the DTTS server: a region of data.json with its cities.
using System.Collections.Generic;

namespace Stubs.Dtts
{
    public class Region
    {
        public string ID { get; set; }
        public string NAME { get; set; }
        public List<City> CITIES { get; set; }
    }
}
