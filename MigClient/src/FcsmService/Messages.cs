#pragma warning disable 1591

namespace Valdeto.Mig.FcsmService {
    
    // Сообщения операций ReportServiceSoap. Поля есть у операций, которые вызывает программа
    // (NotificationAuth, SubmitAuth); у остальных - пустой элемент операции.
    
    /// <summary>
    /// Уведомление по пакету: файл уведомления (XML), как его отдает сервис
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationResult", Namespace="http://localhost:27278/ReportService.asmx")]
    public partial class NotificationResult {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] Notification;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Status", WrapperNamespace="http://localhost:27278/ReportService.asmx", IsWrapped=true)]
    public partial class StatusRequest {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="StatusResponse", WrapperNamespace="http://localhost:27278/ReportService.asmx", IsWrapped=true)]
    public partial class StatusResponse {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Submit", WrapperNamespace="http://localhost:27278/ReportService.asmx", IsWrapped=true)]
    public partial class SubmitRequest {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SubmitResponse", WrapperNamespace="http://localhost:27278/ReportService.asmx", IsWrapped=true)]
    public partial class SubmitResponse {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SubmitAuthRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SubmitAuth", Namespace="http://localhost:27278/ReportService.asmx", Order=0)]
        public Valdeto.Mig.FcsmService.SubmitAuthRequestBody Body;
        
        public SubmitAuthRequest() {
        }
        
        public SubmitAuthRequest(Valdeto.Mig.FcsmService.SubmitAuthRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://localhost:27278/ReportService.asmx")]
    public partial class SubmitAuthRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string fileName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public byte[] data;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string login;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string password;
        
        public SubmitAuthRequestBody() {
        }
        
        public SubmitAuthRequestBody(string fileName, byte[] data, string login, string password) {
            this.fileName = fileName;
            this.data = data;
            this.login = login;
            this.password = password;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SubmitAuthResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SubmitAuthResponse", Namespace="http://localhost:27278/ReportService.asmx", Order=0)]
        public Valdeto.Mig.FcsmService.SubmitAuthResponseBody Body;
        
        public SubmitAuthResponse() {
        }
        
        public SubmitAuthResponse(Valdeto.Mig.FcsmService.SubmitAuthResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://localhost:27278/ReportService.asmx")]
    public partial class SubmitAuthResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int SubmitAuthResult;
        
        public SubmitAuthResponseBody() {
        }
        
        public SubmitAuthResponseBody(int SubmitAuthResult) {
            this.SubmitAuthResult = SubmitAuthResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOutgoing", WrapperNamespace="http://localhost:27278/ReportService.asmx", IsWrapped=true)]
    public partial class GetOutgoingRequest {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOutgoingResponse", WrapperNamespace="http://localhost:27278/ReportService.asmx", IsWrapped=true)]
    public partial class GetOutgoingResponse {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LogIn", WrapperNamespace="http://localhost:27278/ReportService.asmx", IsWrapped=true)]
    public partial class LogInRequest {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LogInResponse", WrapperNamespace="http://localhost:27278/ReportService.asmx", IsWrapped=true)]
    public partial class LogInResponse {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PublishDocument", WrapperNamespace="http://localhost:27278/ReportService.asmx", IsWrapped=true)]
    public partial class PublishDocumentRequest {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PublishDocumentResponse", WrapperNamespace="http://localhost:27278/ReportService.asmx", IsWrapped=true)]
    public partial class PublishDocumentResponse {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadAuth", WrapperNamespace="http://localhost:27278/ReportService.asmx", IsWrapped=true)]
    public partial class DownloadAuthRequest {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadAuthResponse", WrapperNamespace="http://localhost:27278/ReportService.asmx", IsWrapped=true)]
    public partial class DownloadAuthResponse {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Download", WrapperNamespace="http://localhost:27278/ReportService.asmx", IsWrapped=true)]
    public partial class DownloadRequest {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadResponse", WrapperNamespace="http://localhost:27278/ReportService.asmx", IsWrapped=true)]
    public partial class DownloadResponse {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Notification", WrapperNamespace="http://localhost:27278/ReportService.asmx", IsWrapped=true)]
    public partial class NotificationRequest {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NotificationResponse", WrapperNamespace="http://localhost:27278/ReportService.asmx", IsWrapped=true)]
    public partial class NotificationResponse {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NotificationAuthRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NotificationAuth", Namespace="http://localhost:27278/ReportService.asmx", Order=0)]
        public Valdeto.Mig.FcsmService.NotificationAuthRequestBody Body;
        
        public NotificationAuthRequest() {
        }
        
        public NotificationAuthRequest(Valdeto.Mig.FcsmService.NotificationAuthRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://localhost:27278/ReportService.asmx")]
    public partial class NotificationAuthRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int id;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string login;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string password;
        
        public NotificationAuthRequestBody() {
        }
        
        public NotificationAuthRequestBody(int id, string login, string password) {
            this.id = id;
            this.login = login;
            this.password = password;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NotificationAuthResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NotificationAuthResponse", Namespace="http://localhost:27278/ReportService.asmx", Order=0)]
        public Valdeto.Mig.FcsmService.NotificationAuthResponseBody Body;
        
        public NotificationAuthResponse() {
        }
        
        public NotificationAuthResponse(Valdeto.Mig.FcsmService.NotificationAuthResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://localhost:27278/ReportService.asmx")]
    public partial class NotificationAuthResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Valdeto.Mig.FcsmService.NotificationResult NotificationAuthResult;
        
        public NotificationAuthResponseBody() {
        }
        
        public NotificationAuthResponseBody(Valdeto.Mig.FcsmService.NotificationResult NotificationAuthResult) {
            this.NotificationAuthResult = NotificationAuthResult;
        }
    }
}
