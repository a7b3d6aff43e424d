/*
 * Defines the client and XML types for the notifyTransferCancel SOAP call. The client wraps a
 * transferCancelServiceRequest, holding TOGLN and a product list, in an unwrapped
 * notifyTransferCancelRequest, sends it over the ClientBase channel, and returns the
 * transferCancelServiceResponse with NOTIFICATIONID and per-product productResponse items. The XML
 * attributes set the wire shape: typed elements in the TransferCancelService namespace, their
 * children unqualified.
 */
using System;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SolraVel.WSTransferCancel
{
    public class TransferCancelServiceClient : ClientBase<TransferCancelService>
    {
        /// <summary>
        /// Binding and address both come from cEndpoint, looked up by the name
        /// TransferCancelService.
        /// </summary>
        public TransferCancelServiceClient() : base(cEndpoint.Binding(), cEndpoint.Address("TransferCancelService"))
        {
        }

        public transferCancelServiceResponse notifyTransferCancel(transferCancelServiceRequest request)
        {
            // The reply's body element is unwrapped before returning; the
            // notifyTransferCancelResponse holder never reaches callers.
            return Channel.notifyTransferCancel(new notifyTransferCancelRequest { TransferCancelServiceRequest = request }).TransferCancelServiceResponse;
        }
    }

    [MessageContract(IsWrapped = false)]
    public class notifyTransferCancelRequest
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/TransferCancelService")]
        public transferCancelServiceRequest TransferCancelServiceRequest { get; set; }
    }

    [MessageContract(IsWrapped = false)]
    public class notifyTransferCancelResponse
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/TransferCancelService")]
        public transferCancelServiceResponse TransferCancelServiceResponse { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/TransferCancelService")]
    public class transferCancelServiceRequest
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string TOGLN { get; set; }

        /// <summary>
        /// Each item becomes a PRODUCT element inside PRODUCTLIST; an empty array still writes an
        /// empty PRODUCTLIST, while null writes nothing.
        /// </summary>
        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public product[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/TransferCancelService")]
    public class transferCancelServiceResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string NOTIFICATIONID { get; set; }

        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public productResponse[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/TransferCancelService")]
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
        /// XmlIgnore keeps this flag off the wire; XmlSerializer reads it to decide whether XD is
        /// written, and sets it when XD is read.
        /// </summary>
        [XmlIgnore]
        public bool XDSpecified { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/TransferCancelService")]
    public class productResponse : product
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string RC { get; set; }
    }

    public class faultBean
    {
    }
}
