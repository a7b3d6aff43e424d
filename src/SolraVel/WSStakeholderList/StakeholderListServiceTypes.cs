/*
 * Defines the client and XML types for the getStakeholderList SOAP call: the request names a
 * stakeholder type, a GETALL flag and a city id, and the response holds stakeholder entries with
 * GLN, name, city, address and an active flag. The client wraps the request in an unwrapped
 * message contract and returns just the response body.
 */
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SolraVel.WSStakeholderList
{
    public class StakeholderListServiceClient : ClientBase<StakeholderListService>
    {
        public StakeholderListServiceClient() : base(cEndpoint.Binding(), cEndpoint.Address("StakeholderListService"))
        {
        }

        public stakeholderListServiceResponse getStakeholderList(stakeholderListServiceRequest request)
        {
            return Channel.getStakeholderList(new getStakeholderListRequest { StakeholderListServiceRequest = request }).StakeholderListServiceResponse;
        }
    }

    /// <summary>
    /// With IsWrapped false the request element sits directly in the SOAP body, named after the
    /// property and in the service namespace.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class getStakeholderListRequest
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/StakeholderListService")]
        public stakeholderListServiceRequest StakeholderListServiceRequest { get; set; }
    }

    [MessageContract(IsWrapped = false)]
    public class getStakeholderListResponse
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/StakeholderListService")]
        public stakeholderListServiceResponse StakeholderListServiceResponse { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/StakeholderListService")]
    public class stakeholderListServiceRequest
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string STAKEHOLDERTYPE { get; set; }

        /// <summary>
        /// A bool has no Specified partner here, so GETALL is always sent, as false when unset.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool GETALL { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string CITYID { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/StakeholderListService")]
    public class stakeholderListServiceResponse
    {
        /// <summary>
        /// Read from a STAKEHOLDERLIST element of STAKEHOLDER items; when the reply has no such
        /// element the array stays null, so check it before looping.
        /// </summary>
        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("STAKEHOLDER", Form = XmlSchemaForm.Unqualified)]
        public stakeholder[] STAKEHOLDERLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/StakeholderListService")]
    public class stakeholder
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string GLN { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string STAKEHOLDERNAME { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string CITYNAME { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string ADDRESS { get; set; }

        /// <summary>
        /// ISACTIVE is kept as the raw string from the reply, not parsed to a bool.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string ISACTIVE { get; set; }
    }

    public class faultBean
    {
    }
}
