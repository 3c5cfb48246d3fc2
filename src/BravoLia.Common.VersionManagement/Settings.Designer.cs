namespace BravoLia.Common.VersionManagement {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("http://updates.example/lab/pad/pad_file.xml")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Uri Source {
            get {
                return ((global::System.Uri)(this["Source"]));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("//Program_Version")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string xPathVersion {
            get {
                return ((string)(this["xPathVersion"]));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("//Primary_Download_URL")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string xPathDownloadURL {
            get {
                return ((string)(this["xPathDownloadURL"]));
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.DateTime LastVersionCheck {
            get {
                return ((global::System.DateTime)(this["LastVersionCheck"]));
            }
            set {
                this["LastVersionCheck"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("14")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CheckingInterval {
            get {
                return ((int)(this["CheckingInterval"]));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string NewVersion {
            get {
                return ((string)(this["NewVersion"]));
            }
            set {
                this["NewVersion"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string NewVersionInfo {
            get {
                return ((string)(this["NewVersionInfo"]));
            }
            set {
                this["NewVersionInfo"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("//Program_Change_Info")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string xPathNewVersionInformation {
            get {
                return ((string)(this["xPathNewVersionInformation"]));
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Uri NewVersionDownloadURI {
            get {
                return ((global::System.Uri)(this["NewVersionDownloadURI"]));
            }
            set {
                this["NewVersionDownloadURI"] = value;
            }
        }
    }
}
