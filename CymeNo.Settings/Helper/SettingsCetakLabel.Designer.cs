namespace CymeNo.Settings.Helper {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class SettingsCetakLabel : global::System.Configuration.ApplicationSettingsBase {
        
        #region Singleton
        private static SettingsCetakLabel defaultInstance = ((SettingsCetakLabel)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SettingsCetakLabel())));
        
        public static SettingsCetakLabel Default {
            get {
                return defaultInstance;
            }
        }
        #endregion
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("250")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
        public int LebarLabel {
            get {
                return ((int)(this["LebarLabel"]));
            }
            set {
                this["LebarLabel"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("121")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
        public int TinggiLabel {
            get {
                return ((int)(this["TinggiLabel"]));
            }
            set {
                this["TinggiLabel"] = value;
            }
        }
    }
}
