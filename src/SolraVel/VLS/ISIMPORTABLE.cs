/*
 * An import flag stored as 0 for NO and 1 for YES.
 */
namespace SolraVel.VLS
{
    public enum ISIMPORTABLE
    {

        NO = 0,

        YES = 1,
    }
}
