/*
 * Reports a pharmacy sale. notifyPharmacySale boxes the request, made of prescription details plus
 * a product list, into a bare message contract and sends it over a cEndpoint channel. It returns a
 * notification identifier and per-product results.
 */
using System;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SolraVel.WSPharmacySale
{
    public class PharmacySaleServiceClient : ClientBase<PharmacySaleService>
    {
        public PharmacySaleServiceClient() : base(cEndpoint.Binding(), cEndpoint.Address("PharmacySaleService"))
        {
        }

        public pharmacySaleServiceResponse notifyPharmacySale(pharmacySaleServiceRequest request)
        {
            // Returns just the inner response, taken from the reply contract's body member.
            return Channel.notifyPharmacySale(new notifyPharmacySaleRequest { PharmacySaleServiceRequest = request }).PharmacySaleServiceResponse;
        }
    }

    /// <summary>
    /// IsWrapped = false sends PharmacySaleServiceRequest as the body's own element in this
    /// namespace, with no operation wrapper.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class notifyPharmacySaleRequest
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/PharmacySaleService")]
        public pharmacySaleServiceRequest PharmacySaleServiceRequest { get; set; }
    }

    [MessageContract(IsWrapped = false)]
    public class notifyPharmacySaleResponse
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/PharmacySaleService")]
        public pharmacySaleServiceResponse PharmacySaleServiceResponse { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/PharmacySaleService")]
    public class pharmacySaleServiceRequest
    {
        /// <summary>
        /// The identifying fields are all strings and are left out of the XML when null.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string TOGLN { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string PRESCRIPTIONID { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string DOCTORID { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string PATIENTNATIONALID { get; set; }

        /// <summary>
        /// Unlike XD, this date has no Specified companion, so it is always sent. If it is left
        /// unset, it goes out as DateTime.MinValue in date form.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified, DataType = "date")]
        public DateTime PRESCRIPTIONDATE { get; set; }

        /// <summary>
        /// Written as a PRODUCTLIST wrapper of PRODUCT elements; a null array omits it.
        /// </summary>
        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public product[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/PharmacySaleService")]
    public class pharmacySaleServiceResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string NOTIFICATIONID { get; set; }

        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public productResponse[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/PharmacySaleService")]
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
        /// XD is serialized only when this is true; the default false drops it from every product.
        /// </summary>
        [XmlIgnore]
        public bool XDSpecified { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/PharmacySaleService")]
    public class productResponse : product
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string RC { get; set; }
    }

    public class faultBean
    {
    }
}
