/*
 * Declares empty request, response and fault classes carrying no fields or serialization
 * attributes.
 */
namespace SolraVel.WSCountryList
{
    public class getCountryListRequest
    {
    }

    public class getCountryListResponse
    {
    }

    public class faultBean
    {
    }
}
