// Stand-in for the DTTS server: the 14 services TORLADOR calls, each on the library's own contract.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using SolraVel.VLS;
using Accept = SolraVel.WSAcceptService;
using Cities = SolraVel.WSCityList;
using Deactivate = SolraVel.WSDeactivation;
using DeactivateCancel = SolraVel.WSDeactivationCancel;
using Dispatch = SolraVel.WSAcceptDispatch;
using Drugs = SolraVel.WSDrugListService;
using Errors = SolraVel.WSErrorCodeList;
using Return = SolraVel.WSReturn;
using Sale = SolraVel.WSPharmacySale;
using SaleCancel = SolraVel.WSPharmacySaleCancel;
using Stakeholders = SolraVel.WSStakeholderList;
using Status = SolraVel.WSCheckStatus;
using Transfer = SolraVel.WSTransfer;
using TransferCancel = SolraVel.WSTransferCancel;

namespace Stubs.Dtts
{
    public class DttsService : Accept.AcceptService, Dispatch.AcceptDispatchService, Deactivate.DeactivationService,
        DeactivateCancel.DeactivationCancelService, Sale.PharmacySaleService, SaleCancel.PharmacySaleCancelService,
        Transfer.TransferService, TransferCancel.TransferCancelService, Return.ReturnService, Status.CheckStatusService,
        Errors.ErrorCodeListService, Stakeholders.StakeholderListService, Cities.CityListService, Drugs.DrugListService
    {
        private readonly DttsState state;
        private readonly IHttpContextAccessor accessor;

        public DttsService(DttsState state, IHttpContextAccessor accessor)
        {
            this.state = state;
            this.accessor = accessor;
        }

        /// <summary>
        /// Only the user name of the Basic header is used, looked up as a GLN. The password is
        /// never checked here, unlike the real DTTS service, which authenticates the caller.
        /// </summary>
        private string Caller()
        {
            string header = accessor.HttpContext.Request.Headers["Authorization"];
            if (header == null || !header.StartsWith("Basic "))
                throw new FaultException("No Basic Authorization header");
            return state.Stakeholder(Encoding.ASCII.GetString(Convert.FromBase64String(header.Substring(6))).Split(':')[0]).GLN;
        }

        private static T[] Products<T>(List<Answer> answers) where T : new()
        {
            return answers.Select(a => DttsState.Copy<T>(a)).ToArray();
        }

        private Notification Send(string kind, string togln, IEnumerable<object> products)
        {
            string caller = Caller();
            state.Stakeholder(togln);
            return state.Notify(kind, togln, products, p => p.Is(Pack.STOCK, caller) ? p.Set(Pack.TRANSIT, caller, togln) : DttsState.NOT_IN_STOCK);
        }

        private Notification Receive(string kind, IEnumerable<object> products)
        {
            string caller = Caller();
            return state.Notify(kind, caller, products, p => p.STATUS == Pack.TRANSIT && p.TOGLN == caller ? p.Set(Pack.STOCK, caller, null) : DttsState.NOT_IN_TRANSIT);
        }

        public Accept.notifyAcceptResponse notifyAccept(Accept.notifyAcceptRequest request)
        {
            Notification n = Receive("Accept", request.AcceptServiceRequest.PRODUCTLIST);
            return new Accept.notifyAcceptResponse { AcceptServiceResponse = new Accept.acceptServiceResponse { NOTIFICATIONID = n.ID, PRODUCTLIST = Products<Accept.productResponse>(n.ANSWERS) } };
        }

        public Dispatch.notifyAcceptResponse notifyAccept(Dispatch.notifyAcceptRequest request)
        {
            Notification dispatch = state.Dispatch(request.AcceptDispatchServiceRequest.DISPATCHNOTIFICATIONID, Caller());
            Notification n = Receive("AcceptDispatch", dispatch.PACKS);
            return new Dispatch.notifyAcceptResponse { AcceptDispatchServiceResponse = new Dispatch.acceptDispatchServiceResponse { NOTIFICATIONID = n.ID, PRODUCTLIST = Products<Dispatch.productResponse>(n.ANSWERS) } };
        }

        public Deactivate.notifyDeactivationResponse notifyDeactivation(Deactivate.notifyDeactivationRequest request)
        {
            Deactivate.deactivationServiceRequest req = request.DeactivationServiceRequest;
            string caller = Caller();
            int dr;
            if (!int.TryParse(req.DR, out dr) || !Enum.IsDefined(typeof(DR), dr))
                throw new FaultException("No deactivation reason " + req.DR);
            Notification n = state.Notify("Deactivation", null, req.PRODUCTLIST, p =>
            {
                if (!p.Is(Pack.STOCK, caller))
                    return DttsState.NOT_IN_STOCK;
                p.DR = req.DR;
                p.EXPLANATION = req.EXPLANATION;
                return p.Set(Pack.DEACTIVATED, caller, null);
            });
            return new Deactivate.notifyDeactivationResponse { DeactivationServiceResponse = new Deactivate.deactivationServiceResponse { NOTIFICATIONID = n.ID, PRODUCTLIST = Products<Deactivate.productResponse>(n.ANSWERS) } };
        }

        public DeactivateCancel.notifyDeactivationCancelResponse notifyDeactivationCancel(DeactivateCancel.notifyDeactivationCancelRequest request)
        {
            string caller = Caller();
            Notification n = state.Notify("DeactivationCancel", null, request.DeactivationCancelServiceRequest.PRODUCTLIST,
                p => p.Is(Pack.DEACTIVATED, caller) ? p.Set(Pack.STOCK, caller, null) : DttsState.NOT_DEACTIVATED);
            return new DeactivateCancel.notifyDeactivationCancelResponse { DeactivationCancelServiceResponse = new DeactivateCancel.deactivationCancelServiceResponse { NOTIFICATIONID = n.ID, PRODUCTLIST = Products<DeactivateCancel.productResponse>(n.ANSWERS) } };
        }

        public Sale.notifyPharmacySaleResponse notifyPharmacySale(Sale.notifyPharmacySaleRequest request)
        {
            Sale.pharmacySaleServiceRequest req = request.PharmacySaleServiceRequest;
            string caller = Caller();
            Notification n = state.Notify("PharmacySale", null, req.PRODUCTLIST, p =>
            {
                if (!p.Is(Pack.STOCK, caller))
                    return DttsState.NOT_IN_STOCK;
                p.PRESCRIPTIONID = req.PRESCRIPTIONID;
                p.DOCTORID = req.DOCTORID;
                p.PATIENTNATIONALID = req.PATIENTNATIONALID;
                p.PRESCRIPTIONDATE = req.PRESCRIPTIONDATE;
                return p.Set(Pack.SOLD, caller, null);
            });
            return new Sale.notifyPharmacySaleResponse { PharmacySaleServiceResponse = new Sale.pharmacySaleServiceResponse { NOTIFICATIONID = n.ID, PRODUCTLIST = Products<Sale.productResponse>(n.ANSWERS) } };
        }

        public SaleCancel.notifyPharmacySaleCancelResponse notifyPharmacySaleCancel(SaleCancel.notifyPharmacySaleCancelRequest request)
        {
            SaleCancel.pharmacySaleCancelServiceRequest req = request.PharmacySaleCancelServiceRequest;
            string caller = Caller();
            Notification n = state.Notify("PharmacySaleCancel", null, req.PRODUCTLIST,
                p => p.Is(Pack.SOLD, caller) && p.PRESCRIPTIONID == req.PRESCRIPTIONID ? p.Set(Pack.STOCK, caller, null) : DttsState.NOT_SOLD);
            return new SaleCancel.notifyPharmacySaleCancelResponse { PharmacySaleCancelServiceResponse = new SaleCancel.pharmacySaleCancelServiceResponse { NOTIFICATIONID = n.ID, PRODUCTLIST = Products<SaleCancel.productResponse>(n.ANSWERS) } };
        }

        public Transfer.notifyTransferResponse notifyTransfer(Transfer.notifyTransferRequest request)
        {
            Notification n = Send("Transfer", request.TransferServiceRequest.TOGLN, request.TransferServiceRequest.PRODUCTLIST);
            return new Transfer.notifyTransferResponse { TransferServiceResponse = new Transfer.transferServiceResponse { NOTIFICATIONID = n.ID, PRODUCTLIST = Products<Transfer.productResponse>(n.ANSWERS) } };
        }

        public TransferCancel.notifyTransferCancelResponse notifyTransferCancel(TransferCancel.notifyTransferCancelRequest request)
        {
            TransferCancel.transferCancelServiceRequest req = request.TransferCancelServiceRequest;
            string caller = Caller();
            Notification n = state.Notify("TransferCancel", req.TOGLN, req.PRODUCTLIST,
                p => p.Is(Pack.TRANSIT, caller) && p.TOGLN == req.TOGLN ? p.Set(Pack.STOCK, caller, null) : DttsState.NOT_IN_TRANSIT);
            return new TransferCancel.notifyTransferCancelResponse { TransferCancelServiceResponse = new TransferCancel.transferCancelServiceResponse { NOTIFICATIONID = n.ID, PRODUCTLIST = Products<TransferCancel.productResponse>(n.ANSWERS) } };
        }

        public Return.notifyReturnResponse notifyReturn(Return.notifyReturnRequest request)
        {
            Notification n = Send("Return", request.ReturnServiceRequest.TOGLN, request.ReturnServiceRequest.PRODUCTLIST);
            return new Return.notifyReturnResponse { ReturnServiceResponse = new Return.returnServiceResponse { NOTIFICATIONID = n.ID, PRODUCTLIST = Products<Return.productResponse>(n.ANSWERS) } };
        }

        public Status.notifyCheckStatusResponse notifyCheckStatus(Status.notifyCheckStatusRequest request)
        {
            Caller();
            Notification n = state.Notify("CheckStatus", null, request.CheckStatusServiceRequest.PRODUCTLIST, p => DttsState.SUCCESS);
            return new Status.notifyCheckStatusResponse { CheckStatusServiceResponse = new Status.checkStatusServiceResponse { NOTIFICATIONID = n.ID, PRODUCTLIST = Products<Status.productResponse>(n.ANSWERS) } };
        }

        public Errors.getErrorCodeListResponse getErrorCodeList(Errors.getErrorCodeListRequest request)
        {
            Caller();
            return new Errors.getErrorCodeListResponse { ErrorCodeListServiceResponse = new Errors.errorCodeListServiceResponse { ERRORCODELIST = state.ERRORCODES.Select(c => new Errors.errorDto
            {
                CODE = c.CODE,
                ERRORCODEDESC = new[] { new Errors.errorDescDto { LANGUAGE = "ar-SA", DESCRIPTION = c.AR }, new Errors.errorDescDto { LANGUAGE = "en-US", DESCRIPTION = c.EN } }
            }).ToArray() } };
        }

        public Stakeholders.getStakeholderListResponse getStakeholderList(Stakeholders.getStakeholderListRequest request)
        {
            Stakeholders.stakeholderListServiceRequest req = request.StakeholderListServiceRequest;
            Caller();
            return new Stakeholders.getStakeholderListResponse { StakeholderListServiceResponse = new Stakeholders.stakeholderListServiceResponse { STAKEHOLDERLIST = state.STAKEHOLDERS
                .Where(s => s.TYPE.ToString() == req.STAKEHOLDERTYPE && (req.GETALL || s.CITYID == req.CITYID))
                .Select(s => new Stakeholders.stakeholder { GLN = s.GLN, STAKEHOLDERNAME = s.NAME, CITYNAME = state.CityName(s.CITYID), ADDRESS = s.ADDRESS, ISACTIVE = s.ACTIVE ? "1" : "0" })
                .ToArray() } };
        }

        public Cities.getCityListResponse getCityList(Cities.getCityListRequest request)
        {
            Caller();
            return new Cities.getCityListResponse { CityListServiceResponse = new Cities.cityListServiceResponse { REGIONLIST = state.REGIONS.Select(r => new Cities.region
            {
                REGIONID = r.ID,
                REGIONNAME = r.NAME,
                CITYLIST = r.CITIES.Select(c => new Cities.city { CITYID = c.ID, CITYNAME = c.NAME }).ToArray()
            }).ToArray() } };
        }

        public Drugs.getDrugListResponse getDrugList(Drugs.getDrugListRequest request)
        {
            Drugs.drugListServiceRequest req = request.DrugListServiceRequest;
            Caller();
            return new Drugs.getDrugListResponse { DrugListServiceResponse = new Drugs.drugListServiceResponse { DRUGLIST = state.DRUGS.Where(d => req.DRUGSTATUS == ((int)DRUGSTATUS.ALL).ToString() || d.STATUS == req.DRUGSTATUS).Select(d => new Drugs.drug
            {
                GTIN = d.GTIN,
                DRUGNAME = d.NAME,
                DRUGSTATUS = d.STATUS,
                DOMAINID = d.DOMAIN,
                ISEXPORTABLE = d.EXPORTABLE,
                ISIMPORTABLE = d.IMPORTABLE,
                SUPPLIERLIST = d.SUPPLIERS?.Select(s => new Drugs.supplier { GLN = s.GLN, SUPPLIERNAME = s.NAME }).ToArray()
            }).ToArray() } };
        }

        public Task<Accept.notifyAcceptResponse> notifyAcceptAsync(Accept.notifyAcceptRequest request) { return Task.FromResult(notifyAccept(request)); }
        public Task<Dispatch.notifyAcceptResponse> notifyAcceptAsync(Dispatch.notifyAcceptRequest request) { return Task.FromResult(notifyAccept(request)); }
        public Task<Deactivate.notifyDeactivationResponse> notifyDeactivationAsync(Deactivate.notifyDeactivationRequest request) { return Task.FromResult(notifyDeactivation(request)); }
        public Task<DeactivateCancel.notifyDeactivationCancelResponse> notifyDeactivationCancelAsync(DeactivateCancel.notifyDeactivationCancelRequest request) { return Task.FromResult(notifyDeactivationCancel(request)); }
        public Task<Sale.notifyPharmacySaleResponse> notifyPharmacySaleAsync(Sale.notifyPharmacySaleRequest request) { return Task.FromResult(notifyPharmacySale(request)); }
        public Task<SaleCancel.notifyPharmacySaleCancelResponse> notifyPharmacySaleCancelAsync(SaleCancel.notifyPharmacySaleCancelRequest request) { return Task.FromResult(notifyPharmacySaleCancel(request)); }
        public Task<Transfer.notifyTransferResponse> notifyTransferAsync(Transfer.notifyTransferRequest request) { return Task.FromResult(notifyTransfer(request)); }
        public Task<TransferCancel.notifyTransferCancelResponse> notifyTransferCancelAsync(TransferCancel.notifyTransferCancelRequest request) { return Task.FromResult(notifyTransferCancel(request)); }
        public Task<Return.notifyReturnResponse> notifyReturnAsync(Return.notifyReturnRequest request) { return Task.FromResult(notifyReturn(request)); }
        public Task<Status.notifyCheckStatusResponse> notifyCheckStatusAsync(Status.notifyCheckStatusRequest request) { return Task.FromResult(notifyCheckStatus(request)); }
        public Task<Errors.getErrorCodeListResponse> getErrorCodeListAsync(Errors.getErrorCodeListRequest request) { return Task.FromResult(getErrorCodeList(request)); }
        public Task<Stakeholders.getStakeholderListResponse> getStakeholderListAsync(Stakeholders.getStakeholderListRequest request) { return Task.FromResult(getStakeholderList(request)); }
        public Task<Cities.getCityListResponse> getCityListAsync(Cities.getCityListRequest request) { return Task.FromResult(getCityList(request)); }
        public Task<Drugs.getDrugListResponse> getDrugListAsync(Drugs.getDrugListRequest request) { return Task.FromResult(getDrugList(request)); }
    }
}
