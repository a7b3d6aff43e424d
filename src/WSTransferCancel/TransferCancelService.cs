namespace SolraVel.WSTransferCancel
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://dtts.sfda.gov.sa/TransferCancelService", ConfigurationName = "WSTransferCancel.TransferCancelService")]
    public interface TransferCancelService
    {
        [System.ServiceModel.OperationContractAttribute(Action = "https://torlador.sfda.gov.sa/ws/TransferCancelService/TransferCancelService/notifyTransferCancelRequest", ReplyAction = "https://torlador.sfda.gov.sa/ws/TransferCancelService/TransferCancelService/notifyTransferCancelResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(faultBean), Action = "https://torlador.sfda.gov.sa/ws/TransferCancelService/TransferCancelService/notifyTransferCancel/Fault/ServiceError", Name = "ServiceError")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        notifyTransferCancelResponse notifyTransferCancel(notifyTransferCancelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "https://torlador.sfda.gov.sa/ws/TransferCancelService/TransferCancelService/notifyTransferCancelRequest", ReplyAction = "https://torlador.sfda.gov.sa/ws/TransferCancelService/TransferCancelService/notifyTransferCancelResponse")]
        System.Threading.Tasks.Task<notifyTransferCancelResponse> notifyTransferCancelAsync(notifyTransferCancelRequest request);
    }
}
