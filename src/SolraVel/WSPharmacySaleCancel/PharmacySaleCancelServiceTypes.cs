/*
 * Reports cancellation of a pharmacy sale. notifyPharmacySaleCancel wraps a request of TOGLN, a
 * prescription identifier and a product list in a bare message contract, sends it on a cEndpoint
 * channel, and returns the inner reply.
 */
using System;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SolraVel.WSPharmacySaleCancel
{
    public class PharmacySaleCancelServiceClient : ClientBase<PharmacySaleCancelService>
    {
        /// <summary>
        /// The endpoint is PharmacySaleCancelService appended twice to the base address, built once
        /// when the client is constructed.
        /// </summary>
        public PharmacySaleCancelServiceClient() : base(cEndpoint.Binding(), cEndpoint.Address("PharmacySaleCancelService"))
        {
        }

        public pharmacySaleCancelServiceResponse notifyPharmacySaleCancel(pharmacySaleCancelServiceRequest request)
        {
            // Only the inner response is returned; the wrapping contract objects never leave this
            // method.
            return Channel.notifyPharmacySaleCancel(new notifyPharmacySaleCancelRequest { PharmacySaleCancelServiceRequest = request }).PharmacySaleCancelServiceResponse;
        }
    }

    [MessageContract(IsWrapped = false)]
    public class notifyPharmacySaleCancelRequest
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/PharmacySaleCancelService")]
        public pharmacySaleCancelServiceRequest PharmacySaleCancelServiceRequest { get; set; }
    }

    /// <summary>
    /// Unwrapped, so the reply body element is mapped straight onto
    /// PharmacySaleCancelServiceResponse in this namespace.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class notifyPharmacySaleCancelResponse
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/PharmacySaleCancelService")]
        public pharmacySaleCancelServiceResponse PharmacySaleCancelServiceResponse { get; set; }
    }

    /// <summary>
    /// Carries fewer fields than the sale request: there is no DOCTORID, PATIENTNATIONALID or
    /// PRESCRIPTIONDATE, only TOGLN, PRESCRIPTIONID and the products.
    /// </summary>
    [XmlType(Namespace = "http://dtts.sfda.gov.sa/PharmacySaleCancelService")]
    public class pharmacySaleCancelServiceRequest
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string TOGLN { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string PRESCRIPTIONID { get; set; }

        /// <summary>
        /// Serialized as PRODUCTLIST containing PRODUCT items; a null array leaves the element out.
        /// </summary>
        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public product[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/PharmacySaleCancelService")]
    public class pharmacySaleCancelServiceResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string NOTIFICATIONID { get; set; }

        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public productResponse[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/PharmacySaleCancelService")]
    public class product
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string GTIN { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string SN { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string BN { get; set; }

        /// <summary>
        /// DataType date writes yyyy-MM-dd, dropping any time of day carried by XD.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified, DataType = "date")]
        public DateTime XD { get; set; }

        /// <summary>
        /// Defaults to false, so XD is omitted unless this is set true.
        /// </summary>
        [XmlIgnore]
        public bool XDSpecified { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/PharmacySaleCancelService")]
    public class productResponse : product
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string RC { get; set; }
    }

    public class faultBean
    {
    }
}
