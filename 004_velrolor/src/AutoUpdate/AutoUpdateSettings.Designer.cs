namespace velrolor.AutoUpdate {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed partial class AutoUpdateSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static AutoUpdateSettings defaultInstance = ((AutoUpdateSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new AutoUpdateSettings())));
        
        public static AutoUpdateSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Bitte nur ein Update auf auswählen!")]
        public string UPDATE_SELECT_SINGLE {
            get {
                return ((string)(this["UPDATE_SELECT_SINGLE"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Bitte wählen Sie ein Update aus.")]
        public string UPDATE_SELECT_ONE {
            get {
                return ((string)(this["UPDATE_SELECT_ONE"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Anwendung (*.exe)|*.exe")]
        public string UPDATE_DESTINATION_FILTER {
            get {
                return ((string)(this["UPDATE_DESTINATION_FILTER"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Update gleich installieren?")]
        public string UPDATE_INSTALL_NOW {
            get {
                return ((string)(this["UPDATE_INSTALL_NOW"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("\"Bitte wählen Sie einen Eintrag aus der Liste.")]
        public string UPDATE_SELECT_LISTBOX {
            get {
                return ((string)(this["UPDATE_SELECT_LISTBOX"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Um das Update installieren zu können, müssen alle Instanzen der EURO FIBU, EURO KORE" +
            " und EURO ANBU an allen Arbeitsplätzen geschlossen werden. Die aktuelle Instanz wi" +
            "rd automatisch beendet. Sichern Sie gegebenenfalls geöffnete Dokumente und fahren" +
            " Sie anschließend fort.\r\n\r\nSoll das Update jetzt durchgeführt werden?")]
        public string UPDATE_INSTALL_DEST {
            get {
                return ((string)(this["UPDATE_INSTALL_DEST"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{0:N} / {1:N} Byte")]
        public string UPDATE_FORMAT_BYTE {
            get {
                return ((string)(this["UPDATE_FORMAT_BYTE"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{0:P}")]
        public string UPDATE_FORMAT_PERCENT {
            get {
                return ((string)(this["UPDATE_FORMAT_PERCENT"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Installieren...")]
        public string UPDATE_BTN_INSTALL {
            get {
                return ((string)(this["UPDATE_BTN_INSTALL"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Herunterladen...")]
        public string UPDATE_BTN_DOWNLOAD {
            get {
                return ((string)(this["UPDATE_BTN_DOWNLOAD"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.pelsaria.example/downloads/eurofibu/ef_readme.pdf")]
        public string UPDATE_README {
            get {
                return ((string)(this["UPDATE_README"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Bitte bestätigen Sie, daß Sie eine aktuelle Lizenznummer haben!")]
        public string UPDATE_HAUPTVERSION_LIZENZNUMMER {
            get {
                return ((string)(this["UPDATE_HAUPTVERSION_LIZENZNUMMER"]));
            }
        }
    }
}
