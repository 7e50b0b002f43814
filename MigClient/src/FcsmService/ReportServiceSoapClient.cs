using System;

namespace Valdeto.Mig.FcsmService
{
#pragma warning disable 1591
    /// <summary>
    /// Клиент сервиса отчетов (контракт FcsmService.ReportServiceSoap, точка доступа "ReportServiceSoap" в App.config)
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ReportServiceSoapClient : System.ServiceModel.ClientBase<Valdeto.Mig.FcsmService.ReportServiceSoap>, Valdeto.Mig.FcsmService.ReportServiceSoap {
        
        public ReportServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        Valdeto.Mig.FcsmService.StatusResponse Valdeto.Mig.FcsmService.ReportServiceSoap.Status(Valdeto.Mig.FcsmService.StatusRequest request) {
            return base.Channel.Status(request);
        }
        
        Valdeto.Mig.FcsmService.SubmitResponse Valdeto.Mig.FcsmService.ReportServiceSoap.Submit(Valdeto.Mig.FcsmService.SubmitRequest request) {
            return base.Channel.Submit(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Valdeto.Mig.FcsmService.SubmitAuthResponse Valdeto.Mig.FcsmService.ReportServiceSoap.SubmitAuth(Valdeto.Mig.FcsmService.SubmitAuthRequest request) {
            return base.Channel.SubmitAuth(request);
        }
        
        /// <summary>
        /// Передача пакета с логином и паролем; возвращает ID пакета
        /// </summary>
        public int SubmitAuth(string fileName, byte[] data, string login, string password) {
            Valdeto.Mig.FcsmService.SubmitAuthRequest inValue = new Valdeto.Mig.FcsmService.SubmitAuthRequest();
            inValue.Body = new Valdeto.Mig.FcsmService.SubmitAuthRequestBody();
            inValue.Body.fileName = fileName;
            inValue.Body.data = data;
            inValue.Body.login = login;
            inValue.Body.password = password;
            Valdeto.Mig.FcsmService.SubmitAuthResponse retVal = ((Valdeto.Mig.FcsmService.ReportServiceSoap)(this)).SubmitAuth(inValue);
            return retVal.Body.SubmitAuthResult;
        }
        
        Valdeto.Mig.FcsmService.GetOutgoingResponse Valdeto.Mig.FcsmService.ReportServiceSoap.GetOutgoing(Valdeto.Mig.FcsmService.GetOutgoingRequest request) {
            return base.Channel.GetOutgoing(request);
        }
        
        Valdeto.Mig.FcsmService.LogInResponse Valdeto.Mig.FcsmService.ReportServiceSoap.LogIn(Valdeto.Mig.FcsmService.LogInRequest request) {
            return base.Channel.LogIn(request);
        }
        
        Valdeto.Mig.FcsmService.PublishDocumentResponse Valdeto.Mig.FcsmService.ReportServiceSoap.PublishDocument(Valdeto.Mig.FcsmService.PublishDocumentRequest request) {
            return base.Channel.PublishDocument(request);
        }
        
        Valdeto.Mig.FcsmService.DownloadAuthResponse Valdeto.Mig.FcsmService.ReportServiceSoap.DownloadAuth(Valdeto.Mig.FcsmService.DownloadAuthRequest request) {
            return base.Channel.DownloadAuth(request);
        }
        
        Valdeto.Mig.FcsmService.DownloadResponse Valdeto.Mig.FcsmService.ReportServiceSoap.Download(Valdeto.Mig.FcsmService.DownloadRequest request) {
            return base.Channel.Download(request);
        }
        
        Valdeto.Mig.FcsmService.NotificationResponse Valdeto.Mig.FcsmService.ReportServiceSoap.Notification(Valdeto.Mig.FcsmService.NotificationRequest request) {
            return base.Channel.Notification(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Valdeto.Mig.FcsmService.NotificationAuthResponse Valdeto.Mig.FcsmService.ReportServiceSoap.NotificationAuth(Valdeto.Mig.FcsmService.NotificationAuthRequest request) {
            return base.Channel.NotificationAuth(request);
        }
        
        /// <summary>
        /// Уведомление по ID пакета с логином и паролем
        /// </summary>
        public Valdeto.Mig.FcsmService.NotificationResult NotificationAuth(int id, string login, string password) {
            Valdeto.Mig.FcsmService.NotificationAuthRequest inValue = new Valdeto.Mig.FcsmService.NotificationAuthRequest();
            inValue.Body = new Valdeto.Mig.FcsmService.NotificationAuthRequestBody();
            inValue.Body.id = id;
            inValue.Body.login = login;
            inValue.Body.password = password;
            Valdeto.Mig.FcsmService.NotificationAuthResponse retVal = ((Valdeto.Mig.FcsmService.ReportServiceSoap)(this)).NotificationAuth(inValue);
            return retVal.Body.NotificationAuthResult;
        }
    }
}
