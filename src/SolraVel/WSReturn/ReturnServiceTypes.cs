/*
 * Defines the client and XML types for the notifyReturn SOAP call: the client wraps a
 * returnServiceRequest in a notifyReturnRequest message, sends it over the ClientBase channel and
 * hands back the returnServiceResponse body. Requests carry TOGLN and product items; responses
 * carry NOTIFICATIONID and productResponse items, which add RC to the product fields.
 */
using System;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SolraVel.WSReturn
{
    public class ReturnServiceClient : ClientBase<ReturnService>
    {
        /// <summary>
        /// Binding and address come from cEndpoint, the address chosen by the name ReturnService.
        /// </summary>
        public ReturnServiceClient() : base(cEndpoint.Binding(), cEndpoint.Address("ReturnService"))
        {
        }

        public returnServiceResponse notifyReturn(returnServiceRequest request)
        {
            // A SOAP fault from the service surfaces as an exception here rather than as a
            // returned value.
            return Channel.notifyReturn(new notifyReturnRequest { ReturnServiceRequest = request }).ReturnServiceResponse;
        }
    }

    [MessageContract(IsWrapped = false)]
    public class notifyReturnRequest
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/ReturnService")]
        public returnServiceRequest ReturnServiceRequest { get; set; }
    }

    [MessageContract(IsWrapped = false)]
    public class notifyReturnResponse
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/ReturnService")]
        public returnServiceResponse ReturnServiceResponse { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/ReturnService")]
    public class returnServiceRequest
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string TOGLN { get; set; }

        /// <summary>
        /// Goes out as PRODUCTLIST holding one PRODUCT element per item; a null array omits
        /// PRODUCTLIST entirely.
        /// </summary>
        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public product[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/ReturnService")]
    public class returnServiceResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string NOTIFICATIONID { get; set; }

        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public productResponse[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/ReturnService")]
    public class product
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string GTIN { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string SN { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string BN { get; set; }

        /// <summary>
        /// Serialized as xs:date, so the time of day is dropped.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified, DataType = "date")]
        public DateTime XD { get; set; }

        /// <summary>
        /// XD is written only while this is true; left false, the request carries no XD element.
        /// </summary>
        [XmlIgnore]
        public bool XDSpecified { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/ReturnService")]
    public class productResponse : product
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string RC { get; set; }
    }

    public class faultBean
    {
    }
}
