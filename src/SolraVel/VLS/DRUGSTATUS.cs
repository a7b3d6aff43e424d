/*
 * ALL is 2, set apart from the 0 and 1 states.
 */
namespace SolraVel.VLS
{
    public enum DRUGSTATUS
    {

        ALL = 2,

        PASSİVE = 0,

        ACTİVE = 1,
    }
}
