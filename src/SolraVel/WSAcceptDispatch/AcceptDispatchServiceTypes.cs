/*
 * Calls the remote accept-dispatch operation. notifyAccept boxes a request holding one dispatch
 * notification identifier into a bare message contract and sends it over a channel built from
 * cEndpoint's binding and address. It hands back the unboxed reply: a notification identifier plus
 * per-product results.
 */
using System;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SolraVel.WSAcceptDispatch
{
    public class AcceptDispatchServiceClient : ClientBase<AcceptDispatchService>
    {
        public AcceptDispatchServiceClient() : base(cEndpoint.Binding(), cEndpoint.Address("AcceptDispatchService"))
        {
        }

        public acceptDispatchServiceResponse notifyAccept(acceptDispatchServiceRequest request)
        {
            // Only the inner response object is returned; the contract wrapper exists solely to
            // carry the body member.
            return Channel.notifyAccept(new notifyAcceptRequest { AcceptDispatchServiceRequest = request }).AcceptDispatchServiceResponse;
        }
    }

    /// <summary>
    /// IsWrapped = false puts the body member itself, named after the property and in this
    /// namespace, directly in the SOAP body with no operation wrapper element.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class notifyAcceptRequest
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/AcceptDispatchService")]
        public acceptDispatchServiceRequest AcceptDispatchServiceRequest { get; set; }
    }

    [MessageContract(IsWrapped = false)]
    public class notifyAcceptResponse
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/AcceptDispatchService")]
        public acceptDispatchServiceResponse AcceptDispatchServiceResponse { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/AcceptDispatchService")]
    public class acceptDispatchServiceRequest
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string DISPATCHNOTIFICATIONID { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/AcceptDispatchService")]
    public class acceptDispatchServiceResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string NOTIFICATIONID { get; set; }

        /// <summary>
        /// Items are written as PRODUCT elements inside a PRODUCTLIST wrapper. A null array leaves
        /// the wrapper out, and a reply that lacks the wrapper deserializes to null.
        /// </summary>
        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public productResponse[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/AcceptDispatchService")]
    public class product
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string GTIN { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string SN { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string BN { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, DataType = "date")]
        public DateTime XD { get; set; }

        /// <summary>
        /// XmlSerializer writes XD only while this flag is true; it starts false, so XD is dropped
        /// unless the flag is set.
        /// </summary>
        [XmlIgnore]
        public bool XDSpecified { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/AcceptDispatchService")]
    public class productResponse : product
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string RC { get; set; }
    }

    public class faultBean
    {
    }
}
