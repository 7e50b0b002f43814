#pragma warning disable 1591

namespace Valdeto.Mig.MigService {
    
    
    /// <summary>
    /// Запрос передачи файла на сервер (IService.Upload): содержимое и сведения, с которыми сервер
    /// его сохраняет
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadRequest", WrapperNamespace="http://Valdeto.Mig", IsWrapped=true)]
    public partial class UploadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Valdeto.Mig", Order=0)]
        public System.Guid _guid;
        
        /// <summary>
        /// Имя файла, под которым клиент передает содержимое
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Valdeto.Mig", Order=1)]
        public string _fileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Valdeto.Mig", Order=2)]
        public System.DateTime _dateCreate;
        
        /// <summary>
        /// Серийный номер сертификата отправителя
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Valdeto.Mig", Order=3)]
        public string _serialNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Valdeto.Mig", Order=4)]
        public Valdeto.Mig.Enums.codeFormat _format;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Valdeto.Mig", Order=5)]
        public Valdeto.Mig.Enums.codeDocType _docType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Valdeto.Mig", Order=6)]
        public byte[] _data;
        
        public UploadRequest() {
        }
        
        public UploadRequest(System.Guid _guid, string _fileName, System.DateTime _dateCreate, string _serialNumber, Valdeto.Mig.Enums.codeFormat _format, Valdeto.Mig.Enums.codeDocType _docType, byte[] _data) {
            this._guid = _guid;
            this._fileName = _fileName;
            this._dateCreate = _dateCreate;
            this._serialNumber = _serialNumber;
            this._format = _format;
            this._docType = _docType;
            this._data = _data;
        }
    }
    
    /// <summary>
    /// Ответ на передачу файла: путь, под которым сервер сохранил файл (пусто - не сохранен),
    /// второй путь, который сервер возвращает вместе с ним, и текст ошибки
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadResponse", WrapperNamespace="http://Valdeto.Mig", IsWrapped=true)]
    public partial class UploadResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Valdeto.Mig", Order=0)]
        public string _fileServer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Valdeto.Mig", Order=1)]
        public string _fileServerZip;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Valdeto.Mig", Order=2)]
        public string _error;
        
        public UploadResponse() {
        }
        
        public UploadResponse(string _fileServer, string _fileServerZip, string _error) {
            this._fileServer = _fileServer;
            this._fileServerZip = _fileServerZip;
            this._error = _error;
        }
    }
    
    /// <summary>
    /// Запрос получения файла с сервера (IService.Download) по ID документа или квитанции
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadRequest", WrapperNamespace="http://Valdeto.Mig", IsWrapped=true)]
    public partial class DownloadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Valdeto.Mig", Order=0)]
        public System.Guid _guid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Valdeto.Mig", Order=1)]
        public long _id;
        
        /// <summary>
        /// Document - документ, TechMessage - квитанция
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Valdeto.Mig", Order=2)]
        public Valdeto.Mig.Enums.codeDocType _docType;
        
        /// <summary>
        /// Имя файла на сервере (пусто - основной файл документа)
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Valdeto.Mig", Order=3)]
        public string _fileName;
        
        public DownloadRequest() {
        }
        
        public DownloadRequest(System.Guid _guid, long _id, Valdeto.Mig.Enums.codeDocType _docType, string _fileName) {
            this._guid = _guid;
            this._id = _id;
            this._docType = _docType;
            this._fileName = _fileName;
        }
    }
    
    /// <summary>
    /// Ответ с содержимым файла, его именем на сервере и текстом ошибки
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadResponse", WrapperNamespace="http://Valdeto.Mig", IsWrapped=true)]
    public partial class DownloadResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Valdeto.Mig", Order=0)]
        public byte[] _data;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Valdeto.Mig", Order=1)]
        public string _fileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Valdeto.Mig", Order=2)]
        public string _error;
        
        public DownloadResponse() {
        }
        
        public DownloadResponse(byte[] _data, string _fileName, string _error) {
            this._data = _data;
            this._fileName = _fileName;
            this._error = _error;
        }
    }
}
