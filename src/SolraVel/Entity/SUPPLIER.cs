/*
 * Holds a supplier's GLN and name as plain strings.
 */
namespace SolraVel.Entity
{
    public class SUPPLIER
    {
        public string GLN { get; set; }
        public string SUPPLIERNAME { get; set; }
    }
}
