/*
 * Holds one error code alongside two separately stored description strings.
 */
namespace SolraVel.Entity
{
    public class ErrorCode
    {
        public string CODE { get; set; }
        public string DESCRIPTION_AR { get; set; }
        public string DESCRIPTION_EN { get; set; }
    }
}
