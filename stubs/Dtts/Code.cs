// Stand-in for the DTTS server: an error code of data.json.
namespace Stubs.Dtts
{
    public class Code
    {
        public string CODE { get; set; }
        public string AR { get; set; }
        public string EN { get; set; }
    }
}
