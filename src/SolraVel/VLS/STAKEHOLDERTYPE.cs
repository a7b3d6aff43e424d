/*
 * Five stakeholder kinds numbered 1 to 5; the default 0 matches none.
 */
namespace SolraVel.VLS
{
    public enum STAKEHOLDERTYPE
    {

        SUPPLIER = 1,

        WAREHOUSE = 2,

        PHARMACY = 3,

        CONSUMPTION_CENTER = 4,

        REIMBURSEMENT_AGENCY = 5,
    }
}
