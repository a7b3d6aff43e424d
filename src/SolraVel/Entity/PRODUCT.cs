/*
 * Holds one pack's identifiers as strings. XD is a non-nullable DateTime, so an unset value is
 * DateTime.MinValue.
 */
using System;

namespace SolraVel.Entity
{
    public class PRODUCT
    {
        public string GTIN { get; set; }
        public string SN { get; set; }
        public string BN { get; set; }
        public DateTime XD { get; set; }
        public string RC { get; set; }
    }
}
