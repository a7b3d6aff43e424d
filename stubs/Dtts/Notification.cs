// Stand-in for the DTTS server: a notify call that was answered, with the packs it moved.
using System.Collections.Generic;

namespace Stubs.Dtts
{
    public class Notification
    {
        public string ID { get; set; }
        public string KIND { get; set; }
        public string TOGLN { get; set; }
        public List<Pack> PACKS { get; set; }
        public List<Answer> ANSWERS { get; set; }
    }
}
