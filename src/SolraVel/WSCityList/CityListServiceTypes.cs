/*
 * Fetches the region and city list. getCityList sends an empty request through a bare message
 * contract on a cEndpoint channel and returns regions, each holding its own nested cities.
 */
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SolraVel.WSCityList
{
    public class CityListServiceClient : ClientBase<CityListService>
    {
        public CityListServiceClient() : base(cEndpoint.Binding(), cEndpoint.Address("CityListService"))
        {
        }

        public cityListServiceResponse getCityList(cityListServiceRequest request)
        {
            // The reply's inner response is returned as is; regions and cities are not flattened
            // here.
            return Channel.getCityList(new getCityListRequest { CityListServiceRequest = request }).CityListServiceResponse;
        }
    }

    [MessageContract(IsWrapped = false)]
    public class getCityListRequest
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/CityListService")]
        public cityListServiceRequest CityListServiceRequest { get; set; }
    }

    [MessageContract(IsWrapped = false)]
    public class getCityListResponse
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/CityListService")]
        public cityListServiceResponse CityListServiceResponse { get; set; }
    }

    /// <summary>
    /// Has no members, so the request serializes as an empty element in this namespace.
    /// </summary>
    [XmlType(Namespace = "http://dtts.sfda.gov.sa/CityListService")]
    public class cityListServiceRequest
    {
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/CityListService")]
    public class cityListServiceResponse
    {
        /// <summary>
        /// REGIONLIST wraps REGION items; a missing wrapper deserializes to null, not to an empty
        /// array.
        /// </summary>
        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("REGION", Form = XmlSchemaForm.Unqualified)]
        public region[] REGIONLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/CityListService")]
    public class region
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string REGIONID { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string REGIONNAME { get; set; }

        /// <summary>
        /// Each region carries its own CITYLIST, so a city's region comes from its enclosing region
        /// element, not from a field on city.
        /// </summary>
        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("CITY", Form = XmlSchemaForm.Unqualified)]
        public city[] CITYLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/CityListService")]
    public class city
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string CITYID { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string CITYNAME { get; set; }
    }

    public class faultBean
    {
    }
}
