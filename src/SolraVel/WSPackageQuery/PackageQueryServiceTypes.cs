/*
 * Declares member-less query request, response and fault classes, none of them with attributes.
 */
namespace SolraVel.WSPackageQuery
{
    public class packageQueryRequest
    {
    }

    public class packageQueryResponse
    {
    }

    public class faultBean
    {
    }
}
