/*
 * Wraps a set of WCF SOAP service clients behind one class. Each public method creates a fresh
 * generated client, copies the stored UserName and Password into it, attaches an HTTP Basic
 * Authorization header inside an OperationContextScope, calls one service operation and maps the
 * proxy types to the program's own entity types. The product notification methods share one shape:
 * copy each input PRODUCT into the service's product array with XDSpecified set, call the service,
 * and copy the per-product results into a new ResponseMsg. A FaultException becomes a ResponseMsg
 * with NOTIFICATIONID "000000" and the fault message written into RC. The list methods catch
 * nothing and flatten nested arrays into lists, and the credentials must be set before any call.
 */
using SolraVel.Entity;
using System;
using System.Collections.Generic;
using System.Text;
using System.ServiceModel;
using System.Net;
using System.ServiceModel.Channels;
using SolraVel.WSAcceptService;
using SolraVel.WSAcceptDispatch;
using SolraVel.WSDeactivation;
using SolraVel.WSDeactivationCancel;
using SolraVel.WSPharmacySale;
using SolraVel.WSPharmacySaleCancel;
using SolraVel.WSTransfer;
using SolraVel.WSTransferCancel;
using SolraVel.WSReturn;
using SolraVel.WSCheckStatus;
using SolraVel.WSErrorCodeList;
using SolraVel.WSStakeholderList;
using SolraVel.WSCityList;
using SolraVel.WSDrugListService;

namespace SolraVel
{
    /// <summary>
    /// Holds only the two credential properties, so one instance can be reused for any number of
    /// calls. No client or channel is kept between calls, because every method builds its own
    /// service client from scratch.
    /// </summary>
    public class TORLADOR
    {
        /// <summary>
        /// Read at call time by every method, both for ClientCredentials and for the Basic header,
        /// so changing these between calls takes effect on the next call. Leaving them null gives a
        /// header built from an empty user and password around the colon.
        /// </summary>
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// The constructor's only job is the transport setting below; credentials are expected to
        /// be assigned through the properties afterwards.
        /// </summary>
        public TORLADOR()
        {
            // ServicePointManager is process-wide, so this assignment replaces the allowed
            // protocols for every HTTP connection in the process, not just these clients, and it
            // is re-applied each time an instance is created.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Sends one notification carrying the given products and returns the service's per-product
        /// results. On a service fault the caller's own list comes back with RC overwritten, so the
        /// input list is mutated on that path; other exception types, such as communication errors
        /// or timeouts, are not caught and reach the caller.
        /// </summary>
        public ResponseMsg Accept(List<PRODUCT> prs)
        {

            // A new client per call means each method's header and credentials are independent of
            // any other call made through this instance.
            AcceptServiceClient acceptWS = new AcceptServiceClient();
            acceptWS.ClientCredentials.UserName.UserName = this.UserName;
            acceptWS.ClientCredentials.UserName.Password = this.Password;

            // The scope makes OperationContext.Current refer to this client's channel until
            // disposal, so the message property set below is attached only to calls made inside
            // this using block; the service call and the return both sit inside it for that
            // reason.
            using (OperationContextScope contextScope = new OperationContextScope(acceptWS.InnerChannel))
            {
                // The header is added by hand in addition to ClientCredentials, so the
                // Authorization value goes out on the request whether or not the binding itself
                // sends credentials.
                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                // Builds the standard Basic value from user and password joined by a colon. For
                // example user "u" and password "p" give the bytes of "u:p", which Base64-encode
                // to "dTpw", so the header reads "Basic dTpw". ASCII encoding replaces any
                // non-ASCII character with '?', so such credentials are sent altered.
                httpRequestProperty.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                                System.Text.Encoding.ASCII.GetBytes(acceptWS.ClientCredentials.UserName.UserName + ":" + acceptWS.ClientCredentials.UserName.Password));

                // The property must be stored under HttpRequestMessageProperty.Name for the HTTP
                // transport to pick up the header; under any other key it would be ignored.
                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                acceptServiceRequest req = new acceptServiceRequest();
                // The array is sized from the input count, so an empty list sends an empty
                // PRODUCTLIST rather than none, and a null list throws before any request is sent.
                WSAcceptService.product[] arrPrd = new WSAcceptService.product[prs.Count];

                for (int i = 0; i < prs.Count; i++)
                {
                    arrPrd[i] = new WSAcceptService.product();
                    arrPrd[i].BN = prs[i].BN;
                    arrPrd[i].GTIN = prs[i].GTIN;
                    arrPrd[i].SN = prs[i].SN;
                    arrPrd[i].XD = prs[i].XD;
                    // With XmlSerializer-generated proxies an optional value type is written only
                    // when its Specified flag is true; without this line XD would be left out of
                    // every product element.
                    arrPrd[i].XDSpecified = true;
                }
                req.PRODUCTLIST = arrPrd;

                // This initial value is always replaced, either by the success mapping or by the
                // fault branch.
                ResponseMsg ret = new ResponseMsg();
                try
                {
                    // Only a FaultException raised here, or by the mapping below, is handled; the
                    // catch clause does not cover any other exception type.
                    var res = acceptWS.notifyAccept(req);
                    List<PRODUCT> lstPrd = new List<PRODUCT>();
                    // Results are rebuilt from the response, so the returned products are new
                    // objects in the service's order and count, which need not match the input
                    // list.
                    for (int c = 0; c < res.PRODUCTLIST.Length; c++)
                    {
                        lstPrd.Add(new PRODUCT
                        {
                            BN = res.PRODUCTLIST[c].BN,
                            GTIN = res.PRODUCTLIST[c].GTIN,
                            SN = res.PRODUCTLIST[c].SN,
                            RC = res.PRODUCTLIST[c].RC,
                            XD = res.PRODUCTLIST[c].XD
                        });
                    }
                    // NOTIFICATIONID is passed through unchanged from the service response.
                    ret = new ResponseMsg { NOTIFICATIONID = res.NOTIFICATIONID, PRODUCTLIST = lstPrd };
                }
                catch (FaultException ex)
                {
                    // Every input product gets the same fault text, because a fault applies to the
                    // whole request rather than to one item.
                    foreach (var p in prs) p.RC = ex.Message;
                    // The fixed "000000" NOTIFICATIONID is what separates this fault result from a
                    // real one, and PRODUCTLIST is the caller's list instance itself, not a copy.
                    ret = new ResponseMsg { NOTIFICATIONID = "000000", PRODUCTLIST = prs };
                    
                }
                return ret;
            }
        }

        /// <summary>
        /// Accepts a whole earlier dispatch by its notification id instead of listing products, and
        /// maps the result the same way as Accept.
        /// </summary>
        public ResponseMsg AcceptDispatch(string DISPATCHNOTIFICATIONID)
        {

            // Stays empty on success and is only filled in the fault branch, since there is no
            // input product list to annotate.
            List<PRODUCT> lstAccPrds = new List<PRODUCT>();
            AcceptDispatchServiceClient acceptWS = new AcceptDispatchServiceClient();
            acceptWS.ClientCredentials.UserName.UserName = this.UserName;
            acceptWS.ClientCredentials.UserName.Password = this.Password;
            using (OperationContextScope contextScope = new OperationContextScope(acceptWS.InnerChannel))
            {

                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                                System.Text.Encoding.ASCII.GetBytes(acceptWS.ClientCredentials.UserName.UserName + ":" + acceptWS.ClientCredentials.UserName.Password));

                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                acceptDispatchServiceRequest req = new acceptDispatchServiceRequest();
                // The id is the only request field, so the products returned on success come
                // entirely from the service.
                req.DISPATCHNOTIFICATIONID = DISPATCHNOTIFICATIONID;

                ResponseMsg ret = new ResponseMsg();
                try
                {
                    var res = acceptWS.notifyAccept(req);
                    List<PRODUCT> lstPrd = new List<PRODUCT>();
                    for (int c = 0; c < res.PRODUCTLIST.Length; c++)
                    {
                        lstPrd.Add(new PRODUCT
                        {
                            BN = res.PRODUCTLIST[c].BN,
                            GTIN = res.PRODUCTLIST[c].GTIN,
                            SN = res.PRODUCTLIST[c].SN,
                            RC = res.PRODUCTLIST[c].RC,
                            XD = res.PRODUCTLIST[c].XD
                        });
                    }
                    ret = new ResponseMsg { NOTIFICATIONID = res.NOTIFICATIONID, PRODUCTLIST = lstPrd };
                }
                catch (FaultException ex)
                {
                    // A single blank product is added so that the fault result's list holds
                    // exactly one entry, whose RC carries the fault message and whose other fields
                    // stay unset.
                    lstAccPrds.Add(new PRODUCT());
                    foreach (var p in lstAccPrds) p.RC = ex.Message;
                    // As in the other methods, the fixed "000000" NOTIFICATIONID is how a caller
                    // tells this fault result apart from a real one.
                    ret = new ResponseMsg { NOTIFICATIONID = "000000", PRODUCTLIST = lstAccPrds };
                }
                return ret;
            }
        }

        /// <summary>
        /// DR is taken as an int and sent as its decimal string; EXPLANATION goes through
        /// unchanged. Success and fault handling match Accept, including writing RC into the
        /// caller's list on a fault.
        /// </summary>
        public ResponseMsg Deactivation(int DR, string EXPLANATION, List<PRODUCT> prs)
        {
            DeactivationServiceClient DeactWS = new DeactivationServiceClient();
            DeactWS.ClientCredentials.UserName.UserName = this.UserName;
            DeactWS.ClientCredentials.UserName.Password = this.Password;
            using (OperationContextScope contextScope = new OperationContextScope(DeactWS.InnerChannel))
            {

                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                                System.Text.Encoding.ASCII.GetBytes(DeactWS.ClientCredentials.UserName.UserName + ":" + DeactWS.ClientCredentials.UserName.Password));

                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                deactivationServiceRequest req = new deactivationServiceRequest();
                // The request field is a string, so the int is converted here; for example 3 is
                // sent as "3".
                req.DR = DR.ToString();
                req.EXPLANATION = EXPLANATION;


                // Same mapping as Accept, but into this service's own product type: each generated
                // client has a separate product class, so the arrays cannot be shared between
                // methods.
                WSDeactivation.product[] arrPrd = new WSDeactivation.product[prs.Count];

                for (int i = 0; i < prs.Count; i++)
                {
                    arrPrd[i] = new WSDeactivation.product();
                    arrPrd[i].BN = prs[i].BN;
                    arrPrd[i].GTIN = prs[i].GTIN;
                    arrPrd[i].SN = prs[i].SN;
                    arrPrd[i].XD = prs[i].XD;
                    arrPrd[i].XDSpecified = true;
                }
                req.PRODUCTLIST = arrPrd;
                ResponseMsg ret = new ResponseMsg();
                try
                {


                    // The request is built before the try, so an exception while building it
                    // propagates; once inside, only a fault from the call or the mapping is
                    // converted.
                    var res = DeactWS.notifyDeactivation(req);
                    List<PRODUCT> lstPrd = new List<PRODUCT>();
                    for (int c = 0; c < res.PRODUCTLIST.Length; c++)
                    {
                        lstPrd.Add(new PRODUCT
                        {
                            BN = res.PRODUCTLIST[c].BN,
                            GTIN = res.PRODUCTLIST[c].GTIN,
                            SN = res.PRODUCTLIST[c].SN,
                            RC = res.PRODUCTLIST[c].RC,
                            XD = res.PRODUCTLIST[c].XD
                        });
                    }
                    ret = new ResponseMsg { NOTIFICATIONID = res.NOTIFICATIONID, PRODUCTLIST = lstPrd };

                }
                catch (FaultException ex)
                {
                    // The fault message overwrites any RC the caller had set on these products.
                    foreach (var p in prs) p.RC = ex.Message;
                    ret = new ResponseMsg { NOTIFICATIONID = "000000", PRODUCTLIST = prs };
                }
                return ret;
            }
        }

        /// <summary>
        /// Takes only products, so it reverses a deactivation by product identity alone. Results
        /// and faults follow the Accept pattern.
        /// </summary>
        public ResponseMsg DeactivationCancel(List<PRODUCT> prs)
        {
            DeactivationCancelServiceClient DeactWS = new DeactivationCancelServiceClient();
            DeactWS.ClientCredentials.UserName.UserName = this.UserName;
            DeactWS.ClientCredentials.UserName.Password = this.Password;
            using (OperationContextScope contextScope = new OperationContextScope(DeactWS.InnerChannel))
            {

                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                                System.Text.Encoding.ASCII.GetBytes(DeactWS.ClientCredentials.UserName.UserName + ":" + DeactWS.ClientCredentials.UserName.Password));

                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                ResponseMsg ret = new ResponseMsg();
                try
                {
                    // Here the request is built inside the try, but since only FaultException is
                    // caught the behaviour for a bad input list is the same as building it
                    // outside.
                    deactivationCancelServiceRequest req = new deactivationCancelServiceRequest();
                    WSDeactivationCancel.product[] arrPrd = new WSDeactivationCancel.product[prs.Count];

                    for (int i = 0; i < prs.Count; i++)
                    {
                        arrPrd[i] = new WSDeactivationCancel.product();
                        arrPrd[i].BN = prs[i].BN;
                        arrPrd[i].GTIN = prs[i].GTIN;
                        arrPrd[i].SN = prs[i].SN;
                        arrPrd[i].XD = prs[i].XD;
                        arrPrd[i].XDSpecified = true;
                    }
                    req.PRODUCTLIST = arrPrd;


                    // Any per-product outcome from the cancel call is read from the response's RC
                    // values, copied below.
                    var res = DeactWS.notifyDeactivationCancel(req);
                    List<PRODUCT> lstPrd = new List<PRODUCT>();
                    for (int c = 0; c < res.PRODUCTLIST.Length; c++)
                    {
                        lstPrd.Add(new PRODUCT
                        {
                            BN = res.PRODUCTLIST[c].BN,
                            GTIN = res.PRODUCTLIST[c].GTIN,
                            SN = res.PRODUCTLIST[c].SN,
                            RC = res.PRODUCTLIST[c].RC,
                            XD = res.PRODUCTLIST[c].XD
                        });
                    }
                    ret = new ResponseMsg { NOTIFICATIONID = res.NOTIFICATIONID, PRODUCTLIST = lstPrd };

                }
                catch (FaultException ex)
                {
                    foreach (var p in prs) p.RC = ex.Message;
                    ret = new ResponseMsg { NOTIFICATIONID = "000000", PRODUCTLIST = prs };

                }
                return ret;
            }
        }

        /// <summary>
        /// Sends a sale to TOGLN with the prescription details and products; every argument is
        /// copied into the request without checks, so an empty or null value is passed to the
        /// service as it is.
        /// </summary>
        public ResponseMsg PharmacySale(string TOGLN, string DOCTORID, string PATIENTNATIONALID, DateTime PRESCRIPTIONDATE
                                        , string PRESCRIPTIONID, List<PRODUCT> prs)
        {

            PharmacySaleServiceClient saleWS = new PharmacySaleServiceClient();
            saleWS.ClientCredentials.UserName.UserName = this.UserName;
            saleWS.ClientCredentials.UserName.Password = this.Password;
            using (OperationContextScope contextScope = new OperationContextScope(saleWS.InnerChannel))
            {

                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                                System.Text.Encoding.ASCII.GetBytes(saleWS.ClientCredentials.UserName.UserName + ":" + saleWS.ClientCredentials.UserName.Password));

                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;

                ResponseMsg ret = new ResponseMsg();

                try
                {
                    pharmacySaleServiceRequest req = new pharmacySaleServiceRequest();
                    req.PRESCRIPTIONID = PRESCRIPTIONID;
                    req.DOCTORID = DOCTORID;
                    req.PATIENTNATIONALID = PATIENTNATIONALID;
                    // The DateTime is assigned directly, so its serialized form, including any
                    // time-of-day and Kind, is left to the generated proxy.
                    req.PRESCRIPTIONDATE = PRESCRIPTIONDATE;

                    WSPharmacySale.product[] arrPrd = new WSPharmacySale.product[prs.Count];

                    for (int i = 0; i < prs.Count; i++)
                    {
                        arrPrd[i] = new WSPharmacySale.product();
                        arrPrd[i].BN = prs[i].BN;
                        arrPrd[i].GTIN = prs[i].GTIN;
                        arrPrd[i].SN = prs[i].SN;
                        arrPrd[i].XD = prs[i].XD;
                        arrPrd[i].XDSpecified = true;
                    }
                    req.PRODUCTLIST = arrPrd;
                    // TOGLN is set after the product array, but the order does not matter because
                    // the request is sent only at the call below.
                    req.TOGLN = TOGLN;

                    // The response type is written out here, but the mapping that follows is the
                    // same as in every other product method.
                    pharmacySaleServiceResponse res = saleWS.notifyPharmacySale(req);
                    List<PRODUCT> lstPrd = new List<PRODUCT>();
                    for (int c = 0; c < res.PRODUCTLIST.Length; c++)
                    {
                        lstPrd.Add(new PRODUCT
                        {
                            BN = res.PRODUCTLIST[c].BN,
                            GTIN = res.PRODUCTLIST[c].GTIN,
                            SN = res.PRODUCTLIST[c].SN,
                            RC = res.PRODUCTLIST[c].RC,
                            XD = res.PRODUCTLIST[c].XD
                        });
                    }
                    ret = new ResponseMsg { NOTIFICATIONID = res.NOTIFICATIONID, PRODUCTLIST = lstPrd };

                }
                catch (FaultException ex)
                {
                    foreach (var p in prs) p.RC = ex.Message;
                    ret = new ResponseMsg { NOTIFICATIONID = "000000", PRODUCTLIST = prs };
                }
                return ret;
            }
        }

        /// <summary>
        /// Cancels a sale using the same TOGLN and PRESCRIPTIONID plus the products concerned;
        /// faults annotate the caller's list.
        /// </summary>
        public ResponseMsg PharmacySaleCancel(string TOGLN, string PRESCRIPTIONID, List<PRODUCT> prs)
        {

            PharmacySaleCancelServiceClient CancelWS = new PharmacySaleCancelServiceClient();
            CancelWS.ClientCredentials.UserName.UserName = this.UserName;
            CancelWS.ClientCredentials.UserName.Password = this.Password;
            using (OperationContextScope contextScope = new OperationContextScope(CancelWS.InnerChannel))
            {

                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                                System.Text.Encoding.ASCII.GetBytes(CancelWS.ClientCredentials.UserName.UserName + ":" + CancelWS.ClientCredentials.UserName.Password));

                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                ResponseMsg ret = new ResponseMsg();
                try
                {
                    // Unlike PharmacySale, no doctor, patient or date is sent, only the
                    // prescription id, target and products.
                    pharmacySaleCancelServiceRequest req = new pharmacySaleCancelServiceRequest();
                    req.PRESCRIPTIONID = PRESCRIPTIONID;
                    req.TOGLN = TOGLN;
                    WSPharmacySaleCancel.product[] arrPrd = new WSPharmacySaleCancel.product[prs.Count];

                    for (int i = 0; i < prs.Count; i++)
                    {
                        arrPrd[i] = new WSPharmacySaleCancel.product();
                        arrPrd[i].BN = prs[i].BN;
                        arrPrd[i].GTIN = prs[i].GTIN;
                        arrPrd[i].SN = prs[i].SN;
                        arrPrd[i].XD = prs[i].XD;
                        arrPrd[i].XDSpecified = true;
                    }
                    req.PRODUCTLIST = arrPrd;

                    // A FaultException from this call is handled by the catch below; other
                    // failures, such as a timeout, propagate.
                    var res = CancelWS.notifyPharmacySaleCancel(req);
                    List<PRODUCT> lstPrd = new List<PRODUCT>();
                    for (int c = 0; c < res.PRODUCTLIST.Length; c++)
                    {
                        lstPrd.Add(new PRODUCT
                        {
                            BN = res.PRODUCTLIST[c].BN,
                            GTIN = res.PRODUCTLIST[c].GTIN,
                            SN = res.PRODUCTLIST[c].SN,
                            RC = res.PRODUCTLIST[c].RC,
                            XD = res.PRODUCTLIST[c].XD
                        });
                    }
                    ret = new ResponseMsg { NOTIFICATIONID = res.NOTIFICATIONID, PRODUCTLIST = lstPrd };

                }
                catch (FaultException ex)
                {
                    foreach (var p in prs) p.RC = ex.Message;
                    ret = new ResponseMsg { NOTIFICATIONID = "000000", PRODUCTLIST = prs };

                }
                return ret;
            }
        }

        /// <summary>
        /// Notifies a transfer of the products to TOGLN and returns the service's per-product
        /// results, following the common fault handling.
        /// </summary>
        public ResponseMsg Transfer(string TOGLN, List<PRODUCT> prs)
        {

            TransferServiceClient TransferWS = new TransferServiceClient();
            TransferWS.ClientCredentials.UserName.UserName = this.UserName;
            TransferWS.ClientCredentials.UserName.Password = this.Password;
            using (OperationContextScope contextScope = new OperationContextScope(TransferWS.InnerChannel))
            {

                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                                System.Text.Encoding.ASCII.GetBytes(TransferWS.ClientCredentials.UserName.UserName + ":" + TransferWS.ClientCredentials.UserName.Password));

                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                ResponseMsg ret = new ResponseMsg();

                try
                {
                    transferServiceRequest req = new transferServiceRequest();
                    // TOGLN is passed through unchecked; a null value goes to the service as it
                    // is.
                    req.TOGLN = TOGLN;

                    WSTransfer.product[] arrPrd = new WSTransfer.product[prs.Count];

                    for (int i = 0; i < prs.Count; i++)
                    {
                        arrPrd[i] = new WSTransfer.product();
                        arrPrd[i].BN = prs[i].BN;
                        arrPrd[i].GTIN = prs[i].GTIN;
                        arrPrd[i].SN = prs[i].SN;
                        arrPrd[i].XD = prs[i].XD;
                        arrPrd[i].XDSpecified = true;
                    }
                    req.PRODUCTLIST = arrPrd;


                    var res = TransferWS.notifyTransfer(req);
                    List<PRODUCT> lstPrd = new List<PRODUCT>();
                    for (int c = 0; c < res.PRODUCTLIST.Length; c++)
                    {
                        lstPrd.Add(new PRODUCT
                        {
                            BN = res.PRODUCTLIST[c].BN,
                            GTIN = res.PRODUCTLIST[c].GTIN,
                            SN = res.PRODUCTLIST[c].SN,
                            RC = res.PRODUCTLIST[c].RC,
                            XD = res.PRODUCTLIST[c].XD
                        });
                    }
                    ret = new ResponseMsg { NOTIFICATIONID = res.NOTIFICATIONID, PRODUCTLIST = lstPrd };

                }
                catch (FaultException ex)
                {
                    foreach (var p in prs) p.RC = ex.Message;
                    ret = new ResponseMsg { NOTIFICATIONID = "000000", PRODUCTLIST = prs };

                }
                return ret;
            }
        }

        /// <summary>
        /// Cancels a transfer, taking the same arguments as Transfer; the request carries TOGLN and
        /// products only.
        /// </summary>
        public ResponseMsg TransferCancel(string TOGLN, List<PRODUCT> prs)
        {

            TransferCancelServiceClient TransferWS = new TransferCancelServiceClient();
            TransferWS.ClientCredentials.UserName.UserName = this.UserName;
            TransferWS.ClientCredentials.UserName.Password = this.Password;
            using (OperationContextScope contextScope = new OperationContextScope(TransferWS.InnerChannel))
            {

                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                                System.Text.Encoding.ASCII.GetBytes(TransferWS.ClientCredentials.UserName.UserName + ":" + TransferWS.ClientCredentials.UserName.Password));

                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                ResponseMsg ret = new ResponseMsg();

                try
                {
                    transferCancelServiceRequest req = new transferCancelServiceRequest();
                    // Same request shape as Transfer, but built with this service's own request
                    // and product types.
                    req.TOGLN = TOGLN;
                    WSTransferCancel.product[] arrPrd = new WSTransferCancel.product[prs.Count];

                    for (int i = 0; i < prs.Count; i++)
                    {
                        arrPrd[i] = new WSTransferCancel.product();
                        arrPrd[i].BN = prs[i].BN;
                        arrPrd[i].GTIN = prs[i].GTIN;
                        arrPrd[i].SN = prs[i].SN;
                        arrPrd[i].XD = prs[i].XD;
                        arrPrd[i].XDSpecified = true;
                    }
                    req.PRODUCTLIST = arrPrd;


                    var res = TransferWS.notifyTransferCancel(req);
                    List<PRODUCT> lstPrd = new List<PRODUCT>();
                    for (int c = 0; c < res.PRODUCTLIST.Length; c++)
                    {
                        lstPrd.Add(new PRODUCT
                        {
                            BN = res.PRODUCTLIST[c].BN,
                            GTIN = res.PRODUCTLIST[c].GTIN,
                            SN = res.PRODUCTLIST[c].SN,
                            RC = res.PRODUCTLIST[c].RC,
                            XD = res.PRODUCTLIST[c].XD
                        });
                    }
                    ret = new ResponseMsg { NOTIFICATIONID = res.NOTIFICATIONID, PRODUCTLIST = lstPrd };

                }
                catch (FaultException ex)
                {
                    foreach (var p in prs) p.RC = ex.Message;
                    ret = new ResponseMsg { NOTIFICATIONID = "000000", PRODUCTLIST = prs };

                }
                return ret;
            }
        }

        /// <summary>
        /// Notifies a return of products to TOGLN. Unlike the other product methods, any exception
        /// from the service call is turned into the fault result, not just a FaultException.
        /// </summary>
        public ResponseMsg Return(string TOGLN, List<PRODUCT> prs)
        {
            ReturnServiceClient returnWS = new ReturnServiceClient();
            returnWS.ClientCredentials.UserName.UserName = this.UserName;
            returnWS.ClientCredentials.UserName.Password = this.Password;
            using (OperationContextScope contextScope = new OperationContextScope(returnWS.InnerChannel))
            {

                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                                System.Text.Encoding.ASCII.GetBytes(returnWS.ClientCredentials.UserName.UserName + ":" + returnWS.ClientCredentials.UserName.Password));

                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                ResponseMsg ret = new ResponseMsg();

                try
                {
                    returnServiceRequest req = new returnServiceRequest();


                    WSReturn.product[] arrPrd = new WSReturn.product[prs.Count];

                    for (int i = 0; i < prs.Count; i++)
                    {
                        arrPrd[i] = new WSReturn.product();
                        arrPrd[i].BN = prs[i].BN;
                        arrPrd[i].GTIN = prs[i].GTIN;
                        arrPrd[i].SN = prs[i].SN;
                        arrPrd[i].XD = prs[i].XD;
                        arrPrd[i].XDSpecified = true;
                    }
                    req.TOGLN = TOGLN;
                    req.PRODUCTLIST = arrPrd;
                    // Declared outside the inner try so the mapping below can read it once the
                    // call has succeeded.
                    WSReturn.returnServiceResponse res = null;
                    // The inner try covers only the service call, so exceptions from building the
                    // request or from mapping the response are not converted.
                    try
                    {
                        res = returnWS.notifyReturn(req);
                    }
                    catch (Exception ex)
                    {
                        // Rewraps whatever was thrown, such as a communication error, a timeout or
                        // a FaultException, into a new FaultException carrying only its message,
                        // so the outer catch writes that text into RC; the original exception type
                        // and stack are dropped.
                        throw new FaultException(ex.Message);
                    }

                    // Reached only when notifyReturn returned, so res is set here.
                    List<PRODUCT> lstPrd = new List<PRODUCT>();
                    for (int c = 0; c < res.PRODUCTLIST.Length; c++)
                    {
                        lstPrd.Add(new PRODUCT
                        {
                            BN = res.PRODUCTLIST[c].BN,
                            GTIN = res.PRODUCTLIST[c].GTIN,
                            SN = res.PRODUCTLIST[c].SN,
                            RC = res.PRODUCTLIST[c].RC,
                            XD = res.PRODUCTLIST[c].XD
                        });
                    }
                    ret = new ResponseMsg { NOTIFICATIONID = res.NOTIFICATIONID, PRODUCTLIST = lstPrd };

                }
                catch (FaultException ex)
                {
                    foreach (var p in prs) p.RC = ex.Message;
                    ret = new ResponseMsg { NOTIFICATIONID = "000000", PRODUCTLIST = prs };

                }
                return ret;
            }
        }

        /// <summary>
        /// Asks the service for the status of each product and returns it in RC form, using the
        /// same request and fault mapping as the notification methods.
        /// </summary>
        public ResponseMsg CheckStatus(List<PRODUCT> prs)
        {
            CheckStatusServiceClient statusWS = new CheckStatusServiceClient();
            statusWS.ClientCredentials.UserName.UserName = this.UserName;
            statusWS.ClientCredentials.UserName.Password = this.Password;
            using (OperationContextScope contextScope = new OperationContextScope(statusWS.InnerChannel))
            {

                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                                System.Text.Encoding.ASCII.GetBytes(statusWS.ClientCredentials.UserName.UserName + ":" + statusWS.ClientCredentials.UserName.Password));

                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                ResponseMsg ret = new ResponseMsg();

                try
                {
                    WSCheckStatus.product[] arrPrd = new WSCheckStatus.product[prs.Count];

                    for (int i = 0; i < prs.Count; i++)
                    {
                        arrPrd[i] = new WSCheckStatus.product();
                        arrPrd[i].BN = prs[i].BN;
                        arrPrd[i].GTIN = prs[i].GTIN;
                        arrPrd[i].SN = prs[i].SN;
                        arrPrd[i].XD = prs[i].XD;
                        arrPrd[i].XDSpecified = true;
                    }
                    checkStatusServiceRequest req = new checkStatusServiceRequest();
                    req.PRODUCTLIST = arrPrd;
                    // Named notify but used here as a query: the products in the response carry
                    // the status values that are copied below.
                    WSCheckStatus.checkStatusServiceResponse resp = statusWS.notifyCheckStatus(req);

                    List<PRODUCT> lstPrd = new List<PRODUCT>();
                    for (int c = 0; c < resp.PRODUCTLIST.Length; c++)
                    {
                        lstPrd.Add(new PRODUCT
                        {
                            BN = resp.PRODUCTLIST[c].BN,
                            GTIN = resp.PRODUCTLIST[c].GTIN,
                            SN = resp.PRODUCTLIST[c].SN,
                            RC = resp.PRODUCTLIST[c].RC,
                            XD = resp.PRODUCTLIST[c].XD
                        });
                    }
                    // The NOTIFICATIONID is copied from the status response just as for the
                    // notification calls.
                    ret = new ResponseMsg { NOTIFICATIONID = resp.NOTIFICATIONID, PRODUCTLIST = lstPrd };

                }
                catch (FaultException ex)
                {
                    foreach (var p in prs) p.RC = ex.Message;
                    ret = new ResponseMsg { NOTIFICATIONID = "000000", PRODUCTLIST = prs };

                }
                return ret;
            }

        }

        /// <summary>
        /// Fetches the service's error code table and returns one ErrorCode per entry, splitting
        /// descriptions into an Arabic and a non-Arabic text. Nothing is caught, so faults and
        /// communication errors reach the caller.
        /// </summary>
        public List<ErrorCode> ErrorCodeList()
        {
            ErrorCodeListServiceClient errWS = new ErrorCodeListServiceClient();
            errWS.ClientCredentials.UserName.UserName = this.UserName;
            errWS.ClientCredentials.UserName.Password = this.Password;
            using (OperationContextScope contextScope = new OperationContextScope(errWS.InnerChannel))
            {
                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                                System.Text.Encoding.ASCII.GetBytes(errWS.ClientCredentials.UserName.UserName + ":" + errWS.ClientCredentials.UserName.Password));

                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;


                errorCodeListServiceRequest req = new errorCodeListServiceRequest();

                // The request has no fields set; the whole list is returned in one response.
                errorCodeListServiceResponse errResp = errWS.getErrorCodeList(req);
                errorDto[] errArr = errResp.ERRORCODELIST;

                List<ErrorCode> errLst = new List<ErrorCode>();

                // Iterates the response array directly, so the result holds one ErrorCode per
                // service entry, in the service's order.
                foreach (errorDto erro in errArr)
                {
                    string ar = "";
                    string en = "";
                    errorDescDto[] errdesList = erro.ERRORCODEDESC;

                    // Entries with no description array are still added, with both descriptions
                    // left as empty strings.
                    if (errdesList != null)
                        foreach (errorDescDto errdes in errdesList)
                        {
                            // Only the exact tag "ar-SA" counts as Arabic; any other language,
                            // including other Arabic tags, goes to the English slot. If several
                            // descriptions fall in one slot the last one wins, so ["ar-SA":"a",
                            // "en-US":"b", "fr-FR":"c"] yields ar "a" and en "c".
                            if (errdes.LANGUAGE == "ar-SA")
                                ar = errdes.DESCRIPTION;
                            else
                                en = errdes.DESCRIPTION;
                        }
                    // CODE is copied as it is; missing descriptions stay "" rather than null.
                    errLst.Add(new ErrorCode { CODE = erro.CODE, DESCRIPTION_AR = ar, DESCRIPTION_EN = en });
                }
                return errLst;
            }
        }

        /// <summary>
        /// Lists stakeholders filtered by type and city, with GETALL passed to the service as it
        /// is. The two ints are sent as decimal strings, and nothing is caught.
        /// </summary>
        public List<STAKEHOLDER> StakeholderList(int STAKEHOLDERTYPE, bool GETALL, int CITYID)
        {
            StakeholderListServiceClient stkWS = new StakeholderListServiceClient();
            stkWS.ClientCredentials.UserName.UserName = this.UserName;
            stkWS.ClientCredentials.UserName.Password = this.Password;
            using (OperationContextScope contextScope = new OperationContextScope(stkWS.InnerChannel))
            {
                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                                System.Text.Encoding.ASCII.GetBytes(stkWS.ClientCredentials.UserName.UserName + ":" + stkWS.ClientCredentials.UserName.Password));

                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;


                stakeholderListServiceRequest req = new stakeholderListServiceRequest();
                // The request expects strings, so for example CITYID 0 is sent as "0"; what the
                // service does with such a value is up to the service.
                req.CITYID = CITYID.ToString();
                req.STAKEHOLDERTYPE = STAKEHOLDERTYPE.ToString();
                // GETALL is a boolean on the request as well, so it needs no conversion.
                req.GETALL = GETALL;

                stakeholderListServiceResponse stkResp = stkWS.getStakeholderList(req);
                stakeholder[] stkArr = stkResp.STAKEHOLDERLIST;

                List<STAKEHOLDER> stkLst = new List<STAKEHOLDER>();

                // Each stakeholder is copied field by field into the entity type, keeping the
                // response order.
                foreach (stakeholder stk in stkArr)
                {
                    stkLst.Add(new STAKEHOLDER
                    {
                        GLN = stk.GLN,
                        ADDRESS = stk.ADDRESS,
                        CITYNAME = stk.CITYNAME,
                        STAKEHOLDERNAME = stk.STAKEHOLDERNAME,
                        ISACTIVE = stk.ISACTIVE
                    });
                }
                return stkLst;
            }
        }

        /// <summary>
        /// Makes one call and returns the regions, while filling CityList through the out parameter
        /// with every city from every region, each tagged with its region's id.
        /// </summary>
        public List<REGION> ListRegionCity(out List<CITY> CityList)
        {
            CityListServiceClient CtyWS = new CityListServiceClient();
            CtyWS.ClientCredentials.UserName.UserName = this.UserName;
            CtyWS.ClientCredentials.UserName.Password = this.Password;
            using (OperationContextScope contextScope = new OperationContextScope(CtyWS.InnerChannel))
            {
                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                                System.Text.Encoding.ASCII.GetBytes(CtyWS.ClientCredentials.UserName.UserName + ":" + CtyWS.ClientCredentials.UserName.Password));

                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;


                cityListServiceRequest req = new cityListServiceRequest();

                cityListServiceResponse CityResp = CtyWS.getCityList(req);
                region[] reg = CityResp.REGIONLIST;

                List<REGION> regLst = new List<REGION>();
                // The out list is created before the loop, so it is assigned even when the
                // response holds no regions; if the call throws, the method exits by exception and
                // the value is never used.
                CityList = new List<CITY>();
                foreach (var r in reg)
                {
                    regLst.Add(new REGION { RegionID = r.REGIONID, RegionName = r.REGIONNAME });
                    // Flattens the nested city arrays. For example region 1 with cities 10 and 11
                    // and region 2 with city 20 give two REGION entries and three CITY entries,
                    // RegionID 1, 1 and 2.
                    foreach (city c in r.CITYLIST)
                        CityList.Add(new CITY { RegionID = r.REGIONID, CityID = c.CITYID, CityName = c.CITYNAME });
                }
                return regLst;
            }
        }


        /// <summary>
        /// Fetches drugs for the given status and maps each one with its suppliers into DRUG
        /// entities; nothing is caught.
        /// </summary>
        public List<DRUG> DrugListService(int status)
        {
            DrugListServiceClient DrugWS = new DrugListServiceClient();
            DrugWS.ClientCredentials.UserName.UserName = this.UserName;
            DrugWS.ClientCredentials.UserName.Password = this.Password;
            using (OperationContextScope contextScope = new OperationContextScope(DrugWS.InnerChannel))
            {
                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                                System.Text.Encoding.ASCII.GetBytes(DrugWS.ClientCredentials.UserName.UserName + ":" + DrugWS.ClientCredentials.UserName.Password));

                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;


                drugListServiceRequest req = new drugListServiceRequest();
                // The status int is sent as its decimal string, so for example 2 becomes "2".
                req.DRUGSTATUS = status.ToString();

                drugListServiceResponse DrugResp = DrugWS.getDrugList(req);
                drug[] drg = DrugResp.DRUGLIST;

                List<DRUG> drugLst = new List<DRUG>();
                foreach (drug d in drg)
                {
                    List<SUPPLIER> SupList = new List<SUPPLIER>();
                    supplier[] sup = d.SUPPLIERLIST;
                    // A drug with no supplier array still gets an empty SUPPLIERLIST rather than
                    // null, so callers can iterate it without a check.
                    if (sup != null)
                        foreach (supplier s in sup)
                            SupList.Add(new SUPPLIER { GLN = s.GLN, SUPPLIERNAME = s.SUPPLIERNAME });

                    // Every drug in the response is added once, in service order, with its own
                    // newly built supplier list.
                    drugLst.Add(new DRUG
                    {
                        DOMAINID = d.DOMAINID,
                        DRUGNAME = d.DRUGNAME,
                        DRUGSTATUS = d.DRUGSTATUS,
                        GTIN = d.GTIN,
                        ISEXPORTABLE = d.ISEXPORTABLE,
                        ISIMPORTABLE = d.ISIMPORTABLE,
                        SUPPLIERLIST = SupList
                    });
                }
                return drugLst;
            }
        }

    }
}
