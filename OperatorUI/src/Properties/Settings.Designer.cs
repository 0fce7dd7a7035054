namespace OperatorUI.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool DisableMonitoring {
            get {
                return ((bool)(this["DisableMonitoring"]));
            }
            set {
                this["DisableMonitoring"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("01:00:00")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.TimeSpan CallsTable_AutoRefreshRequestTimeSpan {
            get {
                return ((global::System.TimeSpan)(this["CallsTable_AutoRefreshRequestTimeSpan"]));
            }
            set {
                this["CallsTable_AutoRefreshRequestTimeSpan"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool CallsTable_OverrideAutoRefreshRequestTimeSpan {
            get {
                return ((bool)(this["CallsTable_OverrideAutoRefreshRequestTimeSpan"]));
            }
            set {
                this["CallsTable_OverrideAutoRefreshRequestTimeSpan"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Dashboards")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dashboard_projectName {
            get {
                return ((string)(this["Dashboard_projectName"]));
            }
            set {
                this["Dashboard_projectName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint Dashboard_servicePort {
            get {
                return ((uint)(this["Dashboard_servicePort"]));
            }
            set {
                this["Dashboard_servicePort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("BasicDashboard")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Dashboard_reportName {
            get {
                return ((string)(this["Dashboard_reportName"]));
            }
            set {
                this["Dashboard_reportName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int MaxCallPages {
            get {
                return ((int)(this["MaxCallPages"]));
            }
            set {
                this["MaxCallPages"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("%temp%\\SmartLogger2Cache")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string SmartLogger2CacheDir {
            get {
                return ((string)(this["SmartLogger2CacheDir"]));
            }
            set {
                this["SmartLogger2CacheDir"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Flags")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string NoHaspRegName {
            get {
                return ((string)(this["NoHaspRegName"]));
            }
            set {
                this["NoHaspRegName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:00")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.TimeSpan ThreadDumperPeriod {
            get {
                return ((global::System.TimeSpan)(this["ThreadDumperPeriod"]));
            }
            set {
                this["ThreadDumperPeriod"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool TimerProfilingEnabled {
            get {
                return ((bool)(this["TimerProfilingEnabled"]));
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int FilterMaxWordWildCardCount {
            get {
                return ((int)(this["FilterMaxWordWildCardCount"]));
            }
            set {
                this["FilterMaxWordWildCardCount"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("05:00:00")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.TimeSpan GlobalLockTimeout {
            get {
                return ((global::System.TimeSpan)(this["GlobalLockTimeout"]));
            }
            set {
                this["GlobalLockTimeout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("amqp")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string BusConnectionProtocolNameStart {
            get {
                return ((string)(this["BusConnectionProtocolNameStart"]));
            }
            set {
                this["BusConnectionProtocolNameStart"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:04")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.TimeSpan MinUpdateOperatorListInterval {
            get {
                return ((global::System.TimeSpan)(this["MinUpdateOperatorListInterval"]));
            }
        }
    }
}
