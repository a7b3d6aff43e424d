// Stand-in for the DTTS server: one product of a notify call's answer.
using System;

namespace Stubs.Dtts
{
    public class Answer
    {
        public string GTIN { get; set; }
        public string SN { get; set; }
        public string BN { get; set; }
        public DateTime XD { get; set; }
        public bool XDSpecified { get { return true; } }
        public string RC { get; set; }
    }
}
