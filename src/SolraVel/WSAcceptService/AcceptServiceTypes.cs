/*
 * Calls the remote accept operation for a list of products. notifyAccept boxes the request into a
 * bare message contract, sends it on a channel from cEndpoint, and returns the unboxed reply with
 * a notification identifier and per-product results.
 */
using System;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SolraVel.WSAcceptService
{
    public class AcceptServiceClient : ClientBase<AcceptService>
    {
        public AcceptServiceClient() : base(cEndpoint.Binding(), cEndpoint.Address("AcceptService"))
        {
        }

        public acceptServiceResponse notifyAccept(acceptServiceRequest request)
        {
            // This uses this namespace's own notifyAcceptRequest, which is distinct from the
            // same-named class in the accept-dispatch namespace; callers never see either contract
            // type.
            return Channel.notifyAccept(new notifyAcceptRequest { AcceptServiceRequest = request }).AcceptServiceResponse;
        }
    }

    [MessageContract(IsWrapped = false)]
    public class notifyAcceptRequest
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/AcceptService")]
        public acceptServiceRequest AcceptServiceRequest { get; set; }
    }

    [MessageContract(IsWrapped = false)]
    public class notifyAcceptResponse
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/AcceptService")]
        public acceptServiceResponse AcceptServiceResponse { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/AcceptService")]
    public class acceptServiceRequest
    {
        /// <summary>
        /// Each product becomes a PRODUCT element under a PRODUCTLIST wrapper. An empty array still
        /// writes the wrapper, while a null one omits it.
        /// </summary>
        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public product[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/AcceptService")]
    public class acceptServiceResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string NOTIFICATIONID { get; set; }

        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public productResponse[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/AcceptService")]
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
        /// False by default, which keeps XD out of the request; it must be set true for XD to be
        /// sent.
        /// </summary>
        [XmlIgnore]
        public bool XDSpecified { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/AcceptService")]
    public class productResponse : product
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string RC { get; set; }
    }

    public class faultBean
    {
    }
}
