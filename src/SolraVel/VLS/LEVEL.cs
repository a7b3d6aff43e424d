/*
 * Implicitly numbered 0 to 3, so reordering members changes their values.
 */
namespace SolraVel.VLS
{
    public enum LEVEL
    {

        All_Products,

        Supplier_Exporter_Level,

        WareHouse_Level,

        Pharmacy_Level,
    }
}
