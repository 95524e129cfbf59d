namespace Ixvivel.Common.Mui {
    /// <summary>
    ///   The user-visible texts of the common dialogs (neutral English).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Lang {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Lang() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ixvivel.Common.Mui.Lang", typeof(Lang).Assembly);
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
        ///   Looks up a localized string similar to {0} has stopped working.
        /// </summary>
        public static string strAppStoppedWork {
            get {
                return ResourceManager.GetString("strAppStoppedWork", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please describe what you were doing when the error occurred..
        /// </summary>
        public static string strDescribeError {
            get {
                return ResourceManager.GetString("strDescribeError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to About.
        /// </summary>
        public static string strAbout {
            get {
                return ResourceManager.GetString("strAbout", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to points.
        /// </summary>
        public static string strPoints {
            get {
                return ResourceManager.GetString("strPoints", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The feedback could not be sent..
        /// </summary>
        public static string strSendError {
            get {
                return ResourceManager.GetString("strSendError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Thank you, your feedback has been sent..
        /// </summary>
        public static string strSendOk {
            get {
                return ResourceManager.GetString("strSendOk", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Feedback.
        /// </summary>
        public static string strFeedback {
            get {
                return ResourceManager.GetString("strFeedback", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sending.
        /// </summary>
        public static string strSend {
            get {
                return ResourceManager.GetString("strSend", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No internet connection.
        /// </summary>
        public static string strNoInternet {
            get {
                return ResourceManager.GetString("strNoInternet", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter your e-mail address or check "No e-mail"..
        /// </summary>
        public static string strMailNote {
            get {
                return ResourceManager.GetString("strMailNote", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to E-mail.
        /// </summary>
        public static string strMail {
            get {
                return ResourceManager.GetString("strMail", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You have not entered any data. Send the feedback anyway?.
        /// </summary>
        public static string strNoDataWarning {
            get {
                return ResourceManager.GetString("strNoDataWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No data.
        /// </summary>
        public static string strNoData {
            get {
                return ResourceManager.GetString("strNoData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You have started this program {0} times. Would you like to tell us what you think of it?.
        /// </summary>
        public static string strFeedbackCount {
            get {
                return ResourceManager.GetString("strFeedbackCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string headError {
            get {
                return ResourceManager.GetString("headError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The report data could not be serialized..
        /// </summary>
        public static string msgSerializeFailed {
            get {
                return ResourceManager.GetString("msgSerializeFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The report could not be created..
        /// </summary>
        public static string msgErrorCreateReport {
            get {
                return ResourceManager.GetString("msgErrorCreateReport", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The report could not be sent.
        /// </summary>
        public static string msgErrorSendReport {
            get {
                return ResourceManager.GetString("msgErrorSendReport", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to save the report instead?.
        /// </summary>
        public static string msgErrorSendQuestion {
            get {
                return ResourceManager.GetString("msgErrorSendQuestion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The report could not be saved..
        /// </summary>
        public static string msgErrorSaveReport {
            get {
                return ResourceManager.GetString("msgErrorSaveReport", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to HTML files (*.html)|*.html.
        /// </summary>
        public static string filterFileXml {
            get {
                return ResourceManager.GetString("filterFileXml", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string btnOk {
            get {
                return ResourceManager.GetString("btnOk", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string btnCancel {
            get {
                return ResourceManager.GetString("btnCancel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string btnYes {
            get {
                return ResourceManager.GetString("btnYes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string btnNo {
            get {
                return ResourceManager.GetString("btnNo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Abort.
        /// </summary>
        public static string btnAbort {
            get {
                return ResourceManager.GetString("btnAbort", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Retry.
        /// </summary>
        public static string btnRetry {
            get {
                return ResourceManager.GetString("btnRetry", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ignore.
        /// </summary>
        public static string btnIgnore {
            get {
                return ResourceManager.GetString("btnIgnore", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Send.
        /// </summary>
        public static string btnSend {
            get {
                return ResourceManager.GetString("btnSend", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string btnSave {
            get {
                return ResourceManager.GetString("btnSave", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Proxy settings.
        /// </summary>
        public static string strProxySettings {
            get {
                return ResourceManager.GetString("strProxySettings", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Detect proxy settings automatically.
        /// </summary>
        public static string strProxyAuto {
            get {
                return ResourceManager.GetString("strProxyAuto", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Server:.
        /// </summary>
        public static string strProxyServer {
            get {
                return ResourceManager.GetString("strProxyServer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Port:.
        /// </summary>
        public static string strProxyPort {
            get {
                return ResourceManager.GetString("strProxyPort", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to User name:.
        /// </summary>
        public static string strUserName {
            get {
                return ResourceManager.GetString("strUserName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password:.
        /// </summary>
        public static string strPassword {
            get {
                return ResourceManager.GetString("strPassword", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remember my credentials.
        /// </summary>
        public static string strSavePassword {
            get {
                return ResourceManager.GetString("strSavePassword", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to System report.
        /// </summary>
        public static string strSystemReport {
            get {
                return ResourceManager.GetString("strSystemReport", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The report contains information about this computer and the program's files..
        /// </summary>
        public static string strSystemReportNote {
            get {
                return ResourceManager.GetString("strSystemReportNote", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Message:.
        /// </summary>
        public static string strMessage {
            get {
                return ResourceManager.GetString("strMessage", resourceCulture);
            }
        }
    }
}
