// Stand-in for the DTTS server: a drug pack of data.json, and where it is now.
using System;

namespace Stubs.Dtts
{
    public class Pack
    {
        public const string STOCK = "STOCK", TRANSIT = "TRANSIT", DEACTIVATED = "DEACTIVATED", SOLD = "SOLD";

        public string GTIN { get; set; }
        public string SN { get; set; }
        public string BN { get; set; }
        public DateTime XD { get; set; }
        public string HOLDER { get; set; }
        public string STATUS { get; set; } = STOCK;
        public string TOGLN { get; set; }
        public string DR { get; set; }
        public string EXPLANATION { get; set; }
        public string PRESCRIPTIONID { get; set; }
        public string DOCTORID { get; set; }
        public string PATIENTNATIONALID { get; set; }
        public DateTime PRESCRIPTIONDATE { get; set; }

        public bool Is(string status, string holder)
        {
            return STATUS == status && HOLDER == holder;
        }

        public string Set(string status, string holder, string togln)
        {
            STATUS = status;
            HOLDER = holder;
            TOGLN = togln;
            return DttsState.SUCCESS;
        }
    }
}
