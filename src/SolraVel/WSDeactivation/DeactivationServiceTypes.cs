/*
 * Reports products for deactivation. notifyDeactivation wraps a request of DR, an explanation text
 * and a product list in a bare message contract and sends it on a cEndpoint channel. It returns
 * the notification identifier and per-product results.
 */
using System;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SolraVel.WSDeactivation
{
    public class DeactivationServiceClient : ClientBase<DeactivationService>
    {
        public DeactivationServiceClient() : base(cEndpoint.Binding(), cEndpoint.Address("DeactivationService"))
        {
        }

        public deactivationServiceResponse notifyDeactivation(deactivationServiceRequest request)
        {
            // Returns only the inner reply object, taken from the contract's body member.
            return Channel.notifyDeactivation(new notifyDeactivationRequest { DeactivationServiceRequest = request }).DeactivationServiceResponse;
        }
    }

    [MessageContract(IsWrapped = false)]
    public class notifyDeactivationRequest
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/DeactivationService")]
        public deactivationServiceRequest DeactivationServiceRequest { get; set; }
    }

    /// <summary>
    /// IsWrapped = false means the reply body element itself is matched to
    /// DeactivationServiceResponse in this namespace.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class notifyDeactivationResponse
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/DeactivationService")]
        public deactivationServiceResponse DeactivationServiceResponse { get; set; }
    }

    /// <summary>
    /// DR and EXPLANATION are plain strings; when they are left null, XmlSerializer omits their
    /// elements rather than sending empty ones.
    /// </summary>
    [XmlType(Namespace = "http://dtts.sfda.gov.sa/DeactivationService")]
    public class deactivationServiceRequest
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string DR { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string EXPLANATION { get; set; }

        /// <summary>
        /// Written as a PRODUCTLIST wrapper containing one PRODUCT element per array entry.
        /// </summary>
        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public product[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/DeactivationService")]
    public class deactivationServiceResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string NOTIFICATIONID { get; set; }

        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public productResponse[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/DeactivationService")]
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
        /// XmlSerializer sends XD only when this is true; with the default false, the date never
        /// leaves the client.
        /// </summary>
        [XmlIgnore]
        public bool XDSpecified { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/DeactivationService")]
    public class productResponse : product
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string RC { get; set; }
    }

    public class faultBean
    {
    }
}
