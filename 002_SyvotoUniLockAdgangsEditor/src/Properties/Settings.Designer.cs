namespace Syvoto.UniLock.AdgangsEditor.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoLogonEnabled {
            get {
                return ((bool)(this["AutoLogonEnabled"]));
            }
            set {
                this["AutoLogonEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Basic")]
        public global::Syvoto.UniLock.Common.Types.DataContracts.Enums.OperatorAuthenticationType SelectedLogonAuthenticationType {
            get {
                return ((global::Syvoto.UniLock.Common.Types.DataContracts.Enums.OperatorAuthenticationType)(this["SelectedLogonAuthenticationType"]));
            }
            set {
                this["SelectedLogonAuthenticationType"] = value;
            }
        }
    }
}
