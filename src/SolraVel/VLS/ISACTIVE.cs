/*
 * A yes/no flag whose members map directly onto 0 and 1.
 */
namespace SolraVel.VLS
{
    public enum ISACTIVE
    {

        NO = 0,

        YES = 1,
    }
}
