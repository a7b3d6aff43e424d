/*
 * Declares empty request, response and fault types, with no fields and no client.
 */
namespace SolraVel.WSDispatchDetail
{
    public class notifyAcceptRequest
    {
    }

    public class notifyAcceptResponse
    {
    }

    public class faultBean
    {
    }
}
