/*
 * Pairs a returned notification identifier with the per-product results list.
 */
using System.Collections.Generic;

namespace SolraVel.Entity
{
    public class ResponseMsg
    {
        public string NOTIFICATIONID { get; set; }
        public List<PRODUCT> PRODUCTLIST { get; set; }
    }
}
