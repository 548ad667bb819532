namespace AldeLor.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public int INTERVAL {
            get {
                return ((int)(this["INTERVAL"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int RETRY_COUNT {
            get {
                return ((int)(this["RETRY_COUNT"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int EXCEPTION_COUNT {
            get {
                return ((int)(this["EXCEPTION_COUNT"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5000")]
        public int CONNECTION_TIMEOUT {
            get {
                return ((int)(this["CONNECTION_TIMEOUT"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5000")]
        public int ANSWERCHECK_TIMEOUT {
            get {
                return ((int)(this["ANSWERCHECK_TIMEOUT"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ftp://{0}:{1}/")]
        public string FTP_FOLDER {
            get {
                return ((string)(this["FTP_FOLDER"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AldeLorLog.txt")]
        public string LOGFILENAME {
            get {
                return ((string)(this["LOGFILENAME"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>ITEM</string>\r\n  <string>MSG</string>\r\n  <string>OPERATOR</string>\r\n  <string>TARE</string>\r\n  <string>INSTRUCT</string>\r\n  <string>INSTDATA</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection DATATYPE {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["DATATYPE"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string />\r\n  <string />\r\n  <string />\r\n  <string />\r\n  <string />\r\n  <string />\r\n  <string>File name mapping failed: DataType={0} {1}</string>\r\n  <string>Local file error: {0}</string>\r\n  <string />\r\n  <string>FTP communication failed with {3} ({0}:{1}):{2}</string>\r\n  <string>FTP {0} {1}</string>\r\n  <string />\r\n  <string />\r\n  <string />\r\n  <string />\r\n  <string>Failed to close the FTP connection.</string>\r\n  <string />\r\n  <string>{0} succeeded.</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection LOG_SENTENCE {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["LOG_SENTENCE"]));
            }
        }
    }
}
