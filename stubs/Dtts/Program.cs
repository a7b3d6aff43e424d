// Stand-in for the DTTS server: starts it on the address of --urls, e.g. --urls http://127.0.0.1:5080.
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using SoapCore;

namespace Stubs.Dtts
{
    public class Program
    {
        private static readonly Type[] Services =
        {
            typeof(SolraVel.WSAcceptService.AcceptService), typeof(SolraVel.WSAcceptDispatch.AcceptDispatchService),
            typeof(SolraVel.WSDeactivation.DeactivationService), typeof(SolraVel.WSDeactivationCancel.DeactivationCancelService),
            typeof(SolraVel.WSPharmacySale.PharmacySaleService), typeof(SolraVel.WSPharmacySaleCancel.PharmacySaleCancelService),
            typeof(SolraVel.WSTransfer.TransferService), typeof(SolraVel.WSTransferCancel.TransferCancelService),
            typeof(SolraVel.WSReturn.ReturnService), typeof(SolraVel.WSCheckStatus.CheckStatusService),
            typeof(SolraVel.WSErrorCodeList.ErrorCodeListService), typeof(SolraVel.WSStakeholderList.StakeholderListService),
            typeof(SolraVel.WSCityList.CityListService), typeof(SolraVel.WSDrugListService.DrugListService),
        };

        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        public static WebApplication Build(string[] args)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
            builder.Services.AddSoapCore();
            builder.Services.AddHttpContextAccessor();
            builder.Services.AddSingleton(DttsState.Load(Path.Combine(AppContext.BaseDirectory, "data.json")));
            builder.Services.AddSingleton<DttsService>();
            foreach (Type service in Services)
                builder.Services.AddSingleton(service, sp => sp.GetRequiredService<DttsService>());
            WebApplication app = builder.Build();
            foreach (Type service in Services)
                ((IApplicationBuilder)app).UseSoapEndpoint(service, "/ws/" + service.Name + "/" + service.Name, new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
            return app;
        }
    }
}
