using System;

namespace Valdeto.Mig.FcsmService
{
#pragma warning disable 1591
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://localhost:27278/ReportService.asmx", ConfigurationName="FcsmService.ReportServiceSoap")]
    public interface ReportServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:27278/ReportService.asmx/Status", ReplyAction="*")]
        Valdeto.Mig.FcsmService.StatusResponse Status(Valdeto.Mig.FcsmService.StatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:27278/ReportService.asmx/Submit", ReplyAction="*")]
        Valdeto.Mig.FcsmService.SubmitResponse Submit(Valdeto.Mig.FcsmService.SubmitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:27278/ReportService.asmx/SubmitAuth", ReplyAction="*")]
        Valdeto.Mig.FcsmService.SubmitAuthResponse SubmitAuth(Valdeto.Mig.FcsmService.SubmitAuthRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:27278/ReportService.asmx/GetOutgoing", ReplyAction="*")]
        Valdeto.Mig.FcsmService.GetOutgoingResponse GetOutgoing(Valdeto.Mig.FcsmService.GetOutgoingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:27278/ReportService.asmx/LogIn", ReplyAction="*")]
        Valdeto.Mig.FcsmService.LogInResponse LogIn(Valdeto.Mig.FcsmService.LogInRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:27278/ReportService.asmx/PublishDocument", ReplyAction="*")]
        Valdeto.Mig.FcsmService.PublishDocumentResponse PublishDocument(Valdeto.Mig.FcsmService.PublishDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:27278/ReportService.asmx/DownloadAuth", ReplyAction="*")]
        Valdeto.Mig.FcsmService.DownloadAuthResponse DownloadAuth(Valdeto.Mig.FcsmService.DownloadAuthRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:27278/ReportService.asmx/Download", ReplyAction="*")]
        Valdeto.Mig.FcsmService.DownloadResponse Download(Valdeto.Mig.FcsmService.DownloadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:27278/ReportService.asmx/Notification", ReplyAction="*")]
        Valdeto.Mig.FcsmService.NotificationResponse Notification(Valdeto.Mig.FcsmService.NotificationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:27278/ReportService.asmx/NotificationAuth", ReplyAction="*")]
        Valdeto.Mig.FcsmService.NotificationAuthResponse NotificationAuth(Valdeto.Mig.FcsmService.NotificationAuthRequest request);
    }
}
