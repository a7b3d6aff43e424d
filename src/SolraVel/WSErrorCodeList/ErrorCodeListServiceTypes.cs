/*
 * Fetches the error-code list. getErrorCodeList sends an empty request in a bare message contract
 * over a cEndpoint channel and returns codes, each with descriptions tagged by language.
 */
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SolraVel.WSErrorCodeList
{
    public class ErrorCodeListServiceClient : ClientBase<ErrorCodeListService>
    {
        public ErrorCodeListServiceClient() : base(cEndpoint.Binding(), cEndpoint.Address("ErrorCodeListService"))
        {
        }

        public errorCodeListServiceResponse getErrorCodeList(errorCodeListServiceRequest request)
        {
            // Returns the inner reply only; no description is picked per language here.
            return Channel.getErrorCodeList(new getErrorCodeListRequest { ErrorCodeListServiceRequest = request }).ErrorCodeListServiceResponse;
        }
    }

    [MessageContract(IsWrapped = false)]
    public class getErrorCodeListRequest
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/ErrorCodeListService")]
        public errorCodeListServiceRequest ErrorCodeListServiceRequest { get; set; }
    }

    [MessageContract(IsWrapped = false)]
    public class getErrorCodeListResponse
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/ErrorCodeListService")]
        public errorCodeListServiceResponse ErrorCodeListServiceResponse { get; set; }
    }

    /// <summary>
    /// Has no members, so it serializes as an empty element in this namespace.
    /// </summary>
    [XmlType(Namespace = "http://dtts.sfda.gov.sa/ErrorCodeListService")]
    public class errorCodeListServiceRequest
    {
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/ErrorCodeListService")]
    public class errorCodeListServiceResponse
    {
        /// <summary>
        /// ERRORCODELIST wraps ERRORCODE items, each deserialized into an errorDto.
        /// </summary>
        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("ERRORCODE", Form = XmlSchemaForm.Unqualified)]
        public errorDto[] ERRORCODELIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/ErrorCodeListService")]
    public class errorDto
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string CODE { get; set; }

        /// <summary>
        /// XmlElement on an array means repeated ERRORCODEDESC elements directly under the code,
        /// with no wrapper. Two descriptions give two sibling ERRORCODEDESC elements.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public errorDescDto[] ERRORCODEDESC { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/ErrorCodeListService")]
    public class errorDescDto
    {
        /// <summary>
        /// LANGUAGE tags the language of its DESCRIPTION, so callers choose a description by
        /// matching this string.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string LANGUAGE { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string DESCRIPTION { get; set; }
    }

    public class faultBean
    {
    }
}
