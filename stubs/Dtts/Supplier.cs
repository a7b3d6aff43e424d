// Stand-in for the DTTS server: a supplier of a drug of data.json.
namespace Stubs.Dtts
{
    public class Supplier
    {
        public string GLN { get; set; }
        public string NAME { get; set; }
    }
}
