/*
 * Retrieves the drug list. getDrugList sends a request holding a single DRUGSTATUS string through
 * a bare message contract on a cEndpoint channel. It returns drugs, each with a nested supplier
 * list.
 */
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SolraVel.WSDrugListService
{
    public class DrugListServiceClient : ClientBase<DrugListService>
    {
        public DrugListServiceClient() : base(cEndpoint.Binding(), cEndpoint.Address("DrugListService"))
        {
        }

        public drugListServiceResponse getDrugList(drugListServiceRequest request)
        {
            // The contract wrapper is created and discarded here; callers pass and receive only
            // the inner types.
            return Channel.getDrugList(new getDrugListRequest { DrugListServiceRequest = request }).DrugListServiceResponse;
        }
    }

    [MessageContract(IsWrapped = false)]
    public class getDrugListRequest
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/DrugListService")]
        public drugListServiceRequest DrugListServiceRequest { get; set; }
    }

    [MessageContract(IsWrapped = false)]
    public class getDrugListResponse
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/DrugListService")]
        public drugListServiceResponse DrugListServiceResponse { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/DrugListService")]
    public class drugListServiceRequest
    {
        /// <summary>
        /// The only request field. If it is left null, XmlSerializer omits the element and an empty
        /// request element is sent.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string DRUGSTATUS { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/DrugListService")]
    public class drugListServiceResponse
    {
        /// <summary>
        /// DRUGLIST wraps DRUG items; a reply without it deserializes to a null array.
        /// </summary>
        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("DRUG", Form = XmlSchemaForm.Unqualified)]
        public drug[] DRUGLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/DrugListService")]
    public class drug
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string GTIN { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string DRUGNAME { get; set; }

        /// <summary>
        /// Each drug carries its own DRUGSTATUS string, separate from the value sent in the
        /// request.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string DRUGSTATUS { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string DOMAINID { get; set; }

        /// <summary>
        /// ISEXPORTABLE and ISIMPORTABLE are strings, not bools, so their values pass through
        /// unparsed.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string ISEXPORTABLE { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string ISIMPORTABLE { get; set; }

        /// <summary>
        /// Suppliers nest inside each drug as a SUPPLIERLIST wrapper of SUPPLIER items, each with a
        /// GLN and a name.
        /// </summary>
        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("SUPPLIER", Form = XmlSchemaForm.Unqualified)]
        public supplier[] SUPPLIERLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/DrugListService")]
    public class supplier
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string GLN { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string SUPPLIERNAME { get; set; }
    }

    public class faultBean
    {
    }
}
