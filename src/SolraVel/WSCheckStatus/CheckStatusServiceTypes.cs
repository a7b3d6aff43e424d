/*
 * Asks the remote status service about a batch of products. notifyCheckStatus wraps the request in
 * a bare message contract, sends it over a channel configured by cEndpoint, and returns the inner
 * reply, whose product entries each carry an RC.
 */
using System;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SolraVel.WSCheckStatus
{
    public class CheckStatusServiceClient : ClientBase<CheckStatusService>
    {
        /// <summary>
        /// The binding and address are computed at construction, so a change to TORLADOR_URL
        /// affects only clients created afterwards.
        /// </summary>
        public CheckStatusServiceClient() : base(cEndpoint.Binding(), cEndpoint.Address("CheckStatusService"))
        {
        }

        public checkStatusServiceResponse notifyCheckStatus(checkStatusServiceRequest request)
        {
            return Channel.notifyCheckStatus(new notifyCheckStatusRequest { CheckStatusServiceRequest = request }).CheckStatusServiceResponse;
        }
    }

    [MessageContract(IsWrapped = false)]
    public class notifyCheckStatusRequest
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/CheckStatusService")]
        public checkStatusServiceRequest CheckStatusServiceRequest { get; set; }
    }

    /// <summary>
    /// Unwrapped, so the reply body is read as the CheckStatusServiceResponse element directly
    /// rather than from inside an operation element.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class notifyCheckStatusResponse
    {
        [MessageBodyMember(Namespace = "http://dtts.sfda.gov.sa/CheckStatusService")]
        public checkStatusServiceResponse CheckStatusServiceResponse { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/CheckStatusService")]
    public class checkStatusServiceRequest
    {
        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public product[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/CheckStatusService")]
    public class checkStatusServiceResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string NOTIFICATIONID { get; set; }

        /// <summary>
        /// A reply without a PRODUCTLIST element leaves this null, so callers that iterate it must
        /// expect null.
        /// </summary>
        [XmlArray(Form = XmlSchemaForm.Unqualified), XmlArrayItem("PRODUCT", Form = XmlSchemaForm.Unqualified)]
        public productResponse[] PRODUCTLIST { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/CheckStatusService")]
    public class product
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string GTIN { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string SN { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string BN { get; set; }

        /// <summary>
        /// DataType date serializes XD in yyyy-MM-dd form, dropping any time of day.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified, DataType = "date")]
        public DateTime XD { get; set; }

        /// <summary>
        /// Must be true for XD to be sent; the default false omits the date without any error.
        /// </summary>
        [XmlIgnore]
        public bool XDSpecified { get; set; }
    }

    [XmlType(Namespace = "http://dtts.sfda.gov.sa/CheckStatusService")]
    public class productResponse : product
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string RC { get; set; }
    }

    public class faultBean
    {
    }
}
