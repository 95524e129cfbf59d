namespace RdpManager.Plugin.DataSync2.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RdpManager.Plugin.DataSync2.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap accept {
            get {
                object obj = ResourceManager.GetObject("accept", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap database_link_2 {
            get {
                object obj = ResourceManager.GetObject("database_link_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap database_refresh {
            get {
                object obj = ResourceManager.GetObject("database_refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap database_save {
            get {
                object obj = ResourceManager.GetObject("database_save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap delete {
            get {
                object obj = ResourceManager.GetObject("delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon group_linkIco {
            get {
                object obj = ResourceManager.GetObject("group_linkIco", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap monitor {
            get {
                object obj = ResourceManager.GetObject("monitor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string strBrowse {
            get {
                return ResourceManager.GetString("strBrowse", resourceCulture);
            }
        }
        
        internal static string strCheckInterval {
            get {
                return ResourceManager.GetString("strCheckInterval", resourceCulture);
            }
        }
        
        internal static string strClientId {
            get {
                return ResourceManager.GetString("strClientId", resourceCulture);
            }
        }
        
        internal static string strClientName {
            get {
                return ResourceManager.GetString("strClientName", resourceCulture);
            }
        }
        
        internal static string strColMessage {
            get {
                return ResourceManager.GetString("strColMessage", resourceCulture);
            }
        }
        
        internal static string strColTime {
            get {
                return ResourceManager.GetString("strColTime", resourceCulture);
            }
        }
        
        internal static string strEncryptionKey {
            get {
                return ResourceManager.GetString("strEncryptionKey", resourceCulture);
            }
        }
        
        internal static string strGlobalSettings {
            get {
                return ResourceManager.GetString("strGlobalSettings", resourceCulture);
            }
        }
        
        internal static string strMonitorTitle {
            get {
                return ResourceManager.GetString("strMonitorTitle", resourceCulture);
            }
        }
        
        internal static string strMonitoringOnStartup {
            get {
                return ResourceManager.GetString("strMonitoringOnStartup", resourceCulture);
            }
        }
        
        internal static string strSave {
            get {
                return ResourceManager.GetString("strSave", resourceCulture);
            }
        }
        
        internal static string strSettingsTitle {
            get {
                return ResourceManager.GetString("strSettingsTitle", resourceCulture);
            }
        }
        
        internal static string strSharedPath {
            get {
                return ResourceManager.GetString("strSharedPath", resourceCulture);
            }
        }
    }
}
