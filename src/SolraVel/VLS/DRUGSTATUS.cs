namespace SolraVel.VLS
{
    public enum DRUGSTATUS
    {

        ALL = 1,

        PASSİVE = 0,

        ACTİVE = 1,
    }
}
