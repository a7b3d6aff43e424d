/*
 * States are numbered 1 to 3, so the default 0 matches none.
 */
namespace SolraVel.VLS
{
    public enum MARKETINGSTATUS
    {

        MARKETED = 1,

        BLOCKED = 2,

        RECALLED = 3,
    }
}
