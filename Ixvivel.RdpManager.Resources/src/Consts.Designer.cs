namespace Ixvivel.RdpManager.Resources {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    public class Consts {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Consts() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ixvivel.RdpManager.Resources.Consts", typeof(Consts).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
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
        ///   Looks up a localized string similar to 3.
        /// </summary>
        public static string DatabaseVersion {
            get {
                return ResourceManager.GetString("DatabaseVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string holding a contact e-mail address.
        /// </summary>
        public static string emailPdoll {
            get {
                return ResourceManager.GetString("emailPdoll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string holding the encryption password.
        /// </summary>
        public static string EncryptionPassword {
            get {
                return ResourceManager.GetString("EncryptionPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to rdpmanager.chm.
        /// </summary>
        public static string helpFile {
            get {
                return ResourceManager.GetString("helpFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to iconConnectionActive.
        /// </summary>
        public static string IconConnectionActive {
            get {
                return ResourceManager.GetString("IconConnectionActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to iconConnectionDefault.
        /// </summary>
        public static string IconConnectionDefault {
            get {
                return ResourceManager.GetString("IconConnectionDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to iconConnectionDeleted.
        /// </summary>
        public static string IconConnectionDeleted {
            get {
                return ResourceManager.GetString("IconConnectionDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to iconFolderDefault.
        /// </summary>
        public static string IconFolderDefault {
            get {
                return ResourceManager.GetString("IconFolderDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to iconFolderDeleted.
        /// </summary>
        public static string IconFolderDeleted {
            get {
                return ResourceManager.GetString("IconFolderDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to iconFolderFound.
        /// </summary>
        public static string IconFolderFound {
            get {
                return ResourceManager.GetString("IconFolderFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to iconReconnectOn.
        /// </summary>
        public static string IconReconnectOn {
            get {
                return ResourceManager.GetString("IconReconnectOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to iconRoot.
        /// </summary>
        public static string IconRoot {
            get {
                return ResourceManager.GetString("IconRoot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to iconTreeOverview.
        /// </summary>
        public static string IconTreeOverview {
            get {
                return ResourceManager.GetString("IconTreeOverview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IDCONTEXT_ADDITIONAL.
        /// </summary>
        public static string IdContextAdditional {
            get {
                return ResourceManager.GetString("IdContextAdditional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IDTREE_NOPARENT.
        /// </summary>
        public static string IdTreeNoParent {
            get {
                return ResourceManager.GetString("IdTreeNoParent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IDTREE_OVERVIEW.
        /// </summary>
        public static string IdTreeOverview {
            get {
                return ResourceManager.GetString("IdTreeOverview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IDTREE_ROOT.
        /// </summary>
        public static string IdTreeRoot {
            get {
                return ResourceManager.GetString("IdTreeRoot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string holding the link to the support board.
        /// </summary>
        public static string linkBoard {
            get {
                return ResourceManager.GetString("linkBoard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string holding the link to the changelog.
        /// </summary>
        public static string LinkChangelog {
            get {
                return ResourceManager.GetString("LinkChangelog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string holding the link to the maker's web site.
        /// </summary>
        public static string linkIxvivel {
            get {
                return ResourceManager.GetString("linkIxvivel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string holding the link of the donate button.
        /// </summary>
        public static string linkDonateButton {
            get {
                return ResourceManager.GetString("linkDonateButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string holding the link to the license.
        /// </summary>
        public static string LinkLicense {
            get {
                return ResourceManager.GetString("LinkLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string holding the link to the manual.
        /// </summary>
        public static string LinkManual {
            get {
                return ResourceManager.GetString("LinkManual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string holding the link to the news forum.
        /// </summary>
        public static string LinkNews {
            get {
                return ResourceManager.GetString("LinkNews", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to sessionsHelp.html.
        /// </summary>
        public static string linkSessionsHelp {
            get {
                return ResourceManager.GetString("linkSessionsHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to https://www.sqlite.org/faq.html#q21.
        /// </summary>
        public static string linkSqliteRepairHelp {
            get {
                return ResourceManager.GetString("linkSqliteRepairHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string holding the link to the releases page.
        /// </summary>
        public static string linkWebKitNotInstalled {
            get {
                return ResourceManager.GetString("linkWebKitNotInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verwenden Sie diese Einstellung nicht, außer Sie wissen genau, was Sie tun. Folgende Parameter stehen zur Verfügung: -dbfile --&gt; Pfad zur Datenbank-Datei. -dbbackup --&gt; Pfad zu einem Backup-Ordner. -dbpass --&gt; Passwort. -dbsplit -l -d -r -rs -t -a. Rufen Sie für mehr Informationen und genauere Beispiele die Datei &quot;rdpmanager.chm&quot; auf. Möchten Sie die Manual öffnen?.
        /// </summary>
        public static string msgBoxDbManParamContent {
            get {
                return ResourceManager.GetString("msgBoxDbManParamContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eingabeparameter &quot;-dbman&quot; erkannt..
        /// </summary>
        public static string msgBoxDbManParamInstruction {
            get {
                return ResourceManager.GetString("msgBoxDbManParamInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Achtung benötigt!.
        /// </summary>
        public static string msgBoxDbManParamTitle {
            get {
                return ResourceManager.GetString("msgBoxDbManParamTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eintrag kann nicht gefunden werden.
        /// </summary>
        public static string msgConnectionFailedTitle {
            get {
                return ResourceManager.GetString("msgConnectionFailedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RdpManagerBackup.exe.
        /// </summary>
        public static string PathBackupRestoreTool {
            get {
                return ResourceManager.GetString("PathBackupRestoreTool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RdpManagerDbManager.exe.
        /// </summary>
        public static string PathDbTool {
            get {
                return ResourceManager.GetString("PathDbTool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es wurden Credentials gefunden. Möchten Sie, dass diese genutzt werden sollen?.
        /// </summary>
        public static string quickConnectCredentialsAsk {
            get {
                return ResourceManager.GetString("quickConnectCredentialsAsk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Credentials sollen nicht genutzt werden..
        /// </summary>
        public static string quickConnectCredentialsNo {
            get {
                return ResourceManager.GetString("quickConnectCredentialsNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es wurden Einstellungen gefunden. Möchten Sie, dass diese genutzt werden sollen?.
        /// </summary>
        public static string quickConnectSettingsAsk {
            get {
                return ResourceManager.GetString("quickConnectSettingsAsk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es sollen keine Einstellungen genutzt werden..
        /// </summary>
        public static string quickConnectSettingsNo {
            get {
                return ResourceManager.GetString("quickConnectSettingsNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Soll eine Hauptadminverbindung gestartet werden?.
        /// </summary>
        public static string quickConnectTypeAsk {
            get {
                return ResourceManager.GetString("quickConnectTypeAsk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RDP_Manager.exe.
        /// </summary>
        public static string RdpManagerExeName {
            get {
                return ResourceManager.GetString("RdpManagerExeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RDP Manager.
        /// </summary>
        public static string strAppTitle {
            get {
                return ResourceManager.GetString("strAppTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string holding the executor security key.
        /// </summary>
        public static string strExecutorSecurityKey {
            get {
                return ResourceManager.GetString("strExecutorSecurityKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RDP Manager.
        /// </summary>
        public static string strRdpManagerTitle {
            get {
                return ResourceManager.GetString("strRdpManagerTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to screenshot.png.
        /// </summary>
        public static string strScreenshot {
            get {
                return ResourceManager.GetString("strScreenshot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string holding the URL of the news feed.
        /// </summary>
        public static string urlNews {
            get {
                return ResourceManager.GetString("urlNews", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string holding the mailto link for support mail.
        /// </summary>
        public static string urlSendMail {
            get {
                return ResourceManager.GetString("urlSendMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string holding the URL of the update service.
        /// </summary>
        public static string urlUpdatePath {
            get {
                return ResourceManager.GetString("urlUpdatePath", resourceCulture);
            }
        }
    }
}
