// Stand-in for the DTTS server: a drug of data.json with its suppliers.
using System.Collections.Generic;

namespace Stubs.Dtts
{
    public class Drug
    {
        public string GTIN { get; set; }
        public string NAME { get; set; }
        public string STATUS { get; set; }
        public string DOMAIN { get; set; }
        public string EXPORTABLE { get; set; }
        public string IMPORTABLE { get; set; }
        public List<Supplier> SUPPLIERS { get; set; }
    }
}
