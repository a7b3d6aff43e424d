// Stand-in for the DTTS server: a city of data.json.
namespace Stubs.Dtts
{
    public class City
    {
        public string ID { get; set; }
        public string NAME { get; set; }
    }
}
