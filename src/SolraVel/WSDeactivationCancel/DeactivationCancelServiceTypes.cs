/*
 * Sends a deactivation-cancel notice for a product list. notifyDeactivationCancel boxes the
 * request in a bare message contract, sends it on a channel from cEndpoint, and returns the inner
 * reply with a notification identifier and per-product results.
 */
using System;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SolraVel.WSDeactivationCancel
{
    public class DeactivationCancelServiceClient : ClientBase<DeactivationCancelService>
    {
        public DeactivationCancelServiceClient() : base(cEndpoint.Binding(), cEndpoint.Address("DeactivationCancelService"))
        {
        }

        public deactivationCancelServiceResponse notifyDeactivationCancel(deactivationCancelServiceRequest request)
        {
            // The method exposes only the inner request and response types; the notify contract
            // objects are built and discarded inside this call.
            return Channel.notifyDeactivationCancel(new notifyDeactivationCancelRequest { DeactivationCancelServiceRequest = request }).DeactivationCancelServiceResponse;
        }
    }

    /// <summary>
    /// Unwrapped, so the DeactivationCancelServiceRequest element sits directly in the SOAP body
    /// under this namespace.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class notifyDeactivationCancelRequest
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/DeactivationCancelService")]
        public deactivationCancelServiceRequest DeactivationCancelServiceRequest { get; set; }
    }

    [MessageContract(IsWrapped = false)]
    public class notifyDeactivationCancelResponse
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/DeactivationCancelService")]
        public deactivationCancelServiceResponse DeactivationCancelServiceResponse { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/DeactivationCancelService")]
    public class deactivationCancelServiceRequest
    {
        /// <summary>
        /// Unlike the deactivation request, this one holds only the product list, with no DR or
        /// EXPLANATION fields.
        /// </summary>
        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public product[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/DeactivationCancelService")]
    public class deactivationCancelServiceResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string NOTIFICATIONID { get; set; }

        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public productResponse[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/DeactivationCancelService")]
    public class product
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string GTIN { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string SN { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string BN { get; set; }

        /// <summary>
        /// Written in yyyy-MM-dd form because of DataType date, so any time of day on XD is
        /// dropped.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified, DataType = "date")]
        public DateTime XD { get; set; }

        /// <summary>
        /// Defaults to false, which leaves XD out entirely; it must be set true for the date to be
        /// sent.
        /// </summary>
        [XmlIgnore]
        public bool XDSpecified { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/DeactivationCancelService")]
    public class productResponse : product
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string RC { get; set; }
    }

    public class faultBean
    {
    }
}
