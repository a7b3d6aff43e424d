/*
 * Two domains numbered from one; the default 0 matches neither.
 */
namespace SolraVel.VLS
{
    public enum DOMAINID
    {

        HUMAN = 1,

        VETERIAN = 2,
    }
}
