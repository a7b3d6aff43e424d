/*
 * Holds one drug row as plain strings, with its suppliers kept as a nested list of SUPPLIER
 * objects.
 */
using System.Collections.Generic;

namespace SolraVel.Entity
{
    public class DRUG
    {
        public string GTIN { get; set; }
        public string DRUGNAME { get; set; }
        public string DRUGSTATUS { get; set; }
        public string DOMAINID { get; set; }
        public string ISEXPORTABLE { get; set; }
        public string ISIMPORTABLE { get; set; }
        public List<SUPPLIER> SUPPLIERLIST { get; set; }
    }
}
