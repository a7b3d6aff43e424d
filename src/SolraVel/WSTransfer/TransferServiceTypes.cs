/*
 * Defines the client and XML types for the notifyTransfer SOAP call, in the TransferService
 * namespace. TransferServiceClient puts a transferServiceRequest into a notifyTransferRequest
 * message, calls the channel and returns the transferServiceResponse from the reply. The product
 * and productResponse classes here match those of the return call field for field but are separate
 * types with their own XML namespace, so items cannot be passed between the two.
 */
using System;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SolraVel.WSTransfer
{
    public class TransferServiceClient : ClientBase<TransferService>
    {
        public TransferServiceClient() : base(cEndpoint.Binding(), cEndpoint.Address("TransferService"))
        {
        }

        public transferServiceResponse notifyTransfer(transferServiceRequest request)
        {
            return Channel.notifyTransfer(new notifyTransferRequest { TransferServiceRequest = request }).TransferServiceResponse;
        }
    }

    [MessageContract(IsWrapped = false)]
    public class notifyTransferRequest
    {
        /// <summary>
        /// The element name follows the property name, TransferServiceRequest, in the service
        /// namespace; renaming the property changes the element on the wire.
        /// </summary>
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/TransferService")]
        public transferServiceRequest TransferServiceRequest { get; set; }
    }

    [MessageContract(IsWrapped = false)]
    public class notifyTransferResponse
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/TransferService")]
        public transferServiceResponse TransferServiceResponse { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/TransferService")]
    public class transferServiceRequest
    {
        /// <summary>
        /// Unqualified form means TOGLN is written without a namespace, though its parent type has
        /// one.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string TOGLN { get; set; }

        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public product[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/TransferService")]
    public class transferServiceResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string NOTIFICATIONID { get; set; }

        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public productResponse[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/TransferService")]
    public class product
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string GTIN { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string SN { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string BN { get; set; }

        /// <summary>
        /// With DataType date the value goes out as a date only, and it is sent at all only when
        /// XDSpecified is set.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified, DataType = "date")]
        public DateTime XD { get; set; }

        [XmlIgnore]
        public bool XDSpecified { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/TransferService")]
    public class productResponse : product
    {
        /// <summary>
        /// RC exists only on response items; it is read from each PRODUCT element of the reply.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string RC { get; set; }
    }

    public class faultBean
    {
    }
}
