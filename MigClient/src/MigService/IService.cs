#pragma warning disable 1591

namespace Valdeto.Mig.MigService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://Valdeto.Mig", ConfigurationName="MigService.IService", SessionMode=System.ServiceModel.SessionMode.NotAllowed)]
    public interface IService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/Connect", ReplyAction="http://Valdeto.Mig/IService/ConnectResponse")]
        byte[] Connect(System.Guid _guid, string _version, System.Collections.Generic.Dictionary<int, int> _listCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/IsConnected", ReplyAction="http://Valdeto.Mig/IService/IsConnectedResponse")]
        byte[] IsConnected(System.Guid _guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/Disconnect", ReplyAction="http://Valdeto.Mig/IService/DisconnectResponse")]
        void Disconnect(System.Guid _guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/KeepConnection", ReplyAction="http://Valdeto.Mig/IService/KeepConnectionResponse")]
        bool KeepConnection(System.Guid _guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/IsCertValid", ReplyAction="http://Valdeto.Mig/IService/IsCertValidResponse")]
        bool IsCertValid(System.Guid _guid, string _serialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/GetServerCertificate", ReplyAction="http://Valdeto.Mig/IService/GetServerCertificateResponse")]
        byte[] GetServerCertificate(System.Guid _guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/GetVersion", ReplyAction="http://Valdeto.Mig/IService/GetVersionResponse")]
        string GetVersion(System.Guid _guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/GetMinVersion", ReplyAction="http://Valdeto.Mig/IService/GetMinVersionResponse")]
        string GetMinVersion(System.Guid _guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/GetServerDateTime", ReplyAction="http://Valdeto.Mig/IService/GetServerDateTimeResponse")]
        System.DateTime GetServerDateTime(System.Guid _guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/GetServerDateTimeUTC", ReplyAction="http://Valdeto.Mig/IService/GetServerDateTimeUTCResponse")]
        System.DateTime GetServerDateTimeUTC(System.Guid _guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/GetCades", ReplyAction="http://Valdeto.Mig/IService/GetCadesResponse")]
        byte[] GetCades(System.Guid _guid, byte[] _message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/GetCadesInfo", ReplyAction="http://Valdeto.Mig/IService/GetCadesInfoResponse")]
        byte[] GetCadesInfo(System.Guid _guid, byte[] _content, byte[] _stamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/GetListPartner", ReplyAction="http://Valdeto.Mig/IService/GetListPartnerResponse")]
        byte[] GetListPartner(System.Guid _guid, Valdeto.Mig.Enums.codeMode _mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/GetThemes", ReplyAction="http://Valdeto.Mig/IService/GetThemesResponse")]
        byte[] GetThemes(System.Guid _guid, string _name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/GetTheme", ReplyAction="http://Valdeto.Mig/IService/GetThemeResponse")]
        byte[] GetTheme(System.Guid _guid, Valdeto.Mig.Enums.codeThemeValdeto _theme);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/GetSetting", ReplyAction="http://Valdeto.Mig/IService/GetSettingResponse")]
        byte[] GetSetting(System.Guid _guid, string _name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/SqlExecute", ReplyAction="http://Valdeto.Mig/IService/SqlExecuteResponse")]
        byte[] SqlExecute(System.Guid _guid, byte[] _data, bool _log);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/Upload", ReplyAction="http://Valdeto.Mig/IService/UploadResponse")]
        Valdeto.Mig.MigService.UploadResponse Upload(Valdeto.Mig.MigService.UploadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/Download", ReplyAction="http://Valdeto.Mig/IService/DownloadResponse")]
        Valdeto.Mig.MigService.DownloadResponse Download(Valdeto.Mig.MigService.DownloadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/GetTechSign", ReplyAction="http://Valdeto.Mig/IService/GetTechSignResponse")]
        byte[] GetTechSign(System.Guid _guid, byte[] _service);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/GetNotarySign", ReplyAction="http://Valdeto.Mig/IService/GetNotarySignResponse")]
        byte[] GetNotarySign(System.Guid _guid, byte[] _content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/GetNotariatResponse", ReplyAction="http://Valdeto.Mig/IService/GetNotariatResponseResponse")]
        byte[] GetNotariatResponse(System.Guid _guid, byte[] _request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Valdeto.Mig/IService/SendNotice", ReplyAction="http://Valdeto.Mig/IService/SendNoticeResponse")]
        void SendNotice(System.Guid _guid, byte[] _data);
    }
}
