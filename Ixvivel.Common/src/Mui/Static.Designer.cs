namespace Ixvivel.Common.Mui {
    /// <summary>
    ///   Fixed addresses the report and feedback dialogs send to (placeholders).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Static {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Static() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ixvivel.Common.Mui.Static", typeof(Static).Assembly);
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to https://vendor.example/error-report.
        /// </summary>
        public static string strErrorReportLink {
            get {
                return ResourceManager.GetString("strErrorReportLink", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to support@vendor.example.
        /// </summary>
        public static string strFeedbackMailto {
            get {
                return ResourceManager.GetString("strFeedbackMailto", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to http://vendor.example/sendmail.
        /// </summary>
        public static string strSendMailLink {
            get {
                return ResourceManager.GetString("strSendMailLink", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to report@vendor.example.
        /// </summary>
        public static string strSystemReportSendFrom {
            get {
                return ResourceManager.GetString("strSystemReportSendFrom", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to http://vendor.example/feedback.
        /// </summary>
        public static string strFeedbackSendUrl {
            get {
                return ResourceManager.GetString("strFeedbackSendUrl", resourceCulture);
            }
        }
    }
}
