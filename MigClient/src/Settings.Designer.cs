#pragma warning disable 1591

namespace Valdeto.Mig {
    
    
    [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.Xml)]
    internal sealed class UserSettings : global::System.Configuration.ApplicationSettingsBase, global::System.ComponentModel.INotifyPropertyChanged, global::System.Runtime.Serialization.ISerializable {
        
        private static UserSettings defaultInstance = new UserSettings();
        
        private UserSettings() {
        }
        
        [global::System.Security.Permissions.SecurityPermission(global::System.Security.Permissions.SecurityAction.LinkDemand, Flags = global::System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
            info.SetType(typeof(SingletonSerializationHelper));
        }
        
        public static UserSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Generic.Dictionary<global::System.DateTime, string> LogList {
            get {
                try {
                    return ((global::System.Collections.Generic.Dictionary<global::System.DateTime, string>)(this["LogList"]));
                }
                catch (global::System.Exception) {
                    return new System.Collections.Generic.Dictionary<global::System.DateTime, string>();
                }
            }
            set {
                this["LogList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Generic.Dictionary<string, global::System.Security.Cryptography.X509Certificates.X509Certificate2> CertList {
            get {
                try {
                    return ((global::System.Collections.Generic.Dictionary<string, global::System.Security.Cryptography.X509Certificates.X509Certificate2>)(this["CertList"]));
                }
                catch (global::System.Exception) {
                    return new System.Collections.Generic.Dictionary<string, System.Security.Cryptography.X509Certificates.X509Certificate2>();
                }
            }
            set {
                this["CertList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Generic.Dictionary<int, Valdeto.Mig.Model.ConfigInfo> ConfigList {
            get {
                try {
                    return ((global::System.Collections.Generic.Dictionary<int, Valdeto.Mig.Model.ConfigInfo>)(this["ConfigList"]));
                }
                catch (global::System.Exception) {
                    return new System.Collections.Generic.Dictionary<int, Valdeto.Mig.Model.ConfigInfo>();
                }
            }
            set {
                this["ConfigList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.Binary)]
        public global::Valdeto.Mig.Model.Config Config {
            get {
                try {
                    return ((global::Valdeto.Mig.Model.Config)(this["Config"]));
                }
                catch (global::System.Exception) {
                    return new Valdeto.Mig.Model.Config();
                }
            }
            set {
                this["Config"] = value;
            }
        }
    }
    
    [global::System.Serializable]
    internal sealed class SingletonSerializationHelper : global::System.Runtime.Serialization.IObjectReference {
        
        public object GetRealObject(global::System.Runtime.Serialization.StreamingContext context) {
            return UserSettings.Default;
        }
    }
}
