/*
 * Disposal reasons spaced in steps of ten, from 10 up to Other at 70.
 */
namespace SolraVel.VLS
{
    public enum DR
    {

        Extirpate_Because_Of_Recall = 10,

        Extirpate_Because_Of_Expiry_Date = 20,

        Damaged_Product = 30,

        Quality_Defect = 40,

        Inappropriate_Storage = 50,

        Returned_From_Customer = 60,

        Other = 70,
    }
}
