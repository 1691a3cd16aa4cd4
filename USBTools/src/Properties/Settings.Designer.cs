namespace USBTools.Properties {
    
    
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("English")]
        public string DisplayLanguage {
            get {
                return ((string)(this["DisplayLanguage"]));
            }
            set {
                this["DisplayLanguage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EtherCATLoadObjectFromDevice {
            get {
                return ((bool)(this["EtherCATLoadObjectFromDevice"]));
            }
            set {
                this["EtherCATLoadObjectFromDevice"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowMotionTestFirst {
            get {
                return ((bool)(this["ShowMotionTestFirst"]));
            }
            set {
                this["ShowMotionTestFirst"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowMotorDBFirst {
            get {
                return ((bool)(this["ShowMotorDBFirst"]));
            }
            set {
                this["ShowMotorDBFirst"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowNetworkStatusFirst {
            get {
                return ((bool)(this["ShowNetworkStatusFirst"]));
            }
            set {
                this["ShowNetworkStatusFirst"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowNetworkParamFirst {
            get {
                return ((bool)(this["ShowNetworkParamFirst"]));
            }
            set {
                this["ShowNetworkParamFirst"] = value;
            }
        }
    }
}
