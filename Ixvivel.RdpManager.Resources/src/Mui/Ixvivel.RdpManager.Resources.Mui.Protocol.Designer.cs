namespace Ixvivel.RdpManager.Resources.Mui {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der Option /str erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Protocol {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Protocol() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ixvivel.RdpManager.Resources.Mui.Protocol", typeof(Protocol).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Catch application fehlgeschlagen ähnelt.
        /// </summary>
        public static string extAppErrorCatchAppFailed {
            get {
                return ResourceManager.GetString("extAppErrorCatchAppFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Close application windows failed ähnelt.
        /// </summary>
        public static string extAppErrorCloseAppWindowsFailed {
            get {
                return ResourceManager.GetString("extAppErrorCloseAppWindowsFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Close process failed ähnelt.
        /// </summary>
        public static string extAppErrorCloseProcessFailed {
            get {
                return ResourceManager.GetString("extAppErrorCloseProcessFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Move application to RDP area failed ähnelt.
        /// </summary>
        public static string extAppErrorMoveCatchedAppFailed {
            get {
                return ResourceManager.GetString("extAppErrorMoveCatchedAppFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Start application ähnelt.
        /// </summary>
        public static string extAppErrorStartExternalAppFailed {
            get {
                return ResourceManager.GetString("extAppErrorStartExternalAppFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die External Application ähnelt.
        /// </summary>
        public static string extAppStrProtocolName {
            get {
                return ResourceManager.GetString("extAppStrProtocolName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Requirements found! Start application. ähnelt.
        /// </summary>
        public static string extAppStrRequirementsFound {
            get {
                return ResourceManager.GetString("extAppStrRequirementsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enter username/password in the application ähnelt.
        /// </summary>
        public static string extAppStrTypeUserPassword {
            get {
                return ResourceManager.GetString("extAppStrTypeUserPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Logs (*.log)|*.log ähnelt.
        /// </summary>
        public static string FileFilter_Log {
            get {
                return ResourceManager.GetString("FileFilter_Log", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Private key files (*.ppk)|*.ppk ähnelt.
        /// </summary>
        public static string fileFilterPrivateKeyFile {
            get {
                return ResourceManager.GetString("fileFilterPrivateKeyFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Health ähnelt.
        /// </summary>
        public static string hvColHealth {
            get {
                return ResourceManager.GetString("hvColHealth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Memory ähnelt.
        /// </summary>
        public static string hvColMemory {
            get {
                return ResourceManager.GetString("hvColMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die State ähnelt.
        /// </summary>
        public static string hvColState {
            get {
                return ResourceManager.GetString("hvColState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Uptime ähnelt.
        /// </summary>
        public static string hvColUptime {
            get {
                return ResourceManager.GetString("hvColUptime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hyper-V Dashboard ähnelt.
        /// </summary>
        public static string hvStrDashboard {
            get {
                return ResourceManager.GetString("hvStrDashboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The Hyper-V host {0} could not be queried. ähnelt.
        /// </summary>
        public static string hvStrHostFailed {
            get {
                return ResourceManager.GetString("hvStrHostFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CPU {0} %, memory free {1:N0} of {2:N0} MB ähnelt.
        /// </summary>
        public static string hvStrHostResources {
            get {
                return ResourceManager.GetString("hvStrHostResources", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The resources of the host could not be read. ähnelt.
        /// </summary>
        public static string hvStrHostResourcesFailed {
            get {
                return ResourceManager.GetString("hvStrHostResourcesFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Refresh ähnelt.
        /// </summary>
        public static string hvStrRefresh {
            get {
                return ResourceManager.GetString("hvStrRefresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Shut down ähnelt.
        /// </summary>
        public static string hvStrShutdown {
            get {
                return ResourceManager.GetString("hvStrShutdown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Start ähnelt.
        /// </summary>
        public static string hvStrStart {
            get {
                return ResourceManager.GetString("hvStrStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The state of {0} could not be changed (code {1}). ähnelt.
        /// </summary>
        public static string hvStrStateFailed {
            get {
                return ResourceManager.GetString("hvStrStateFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Turn off ähnelt.
        /// </summary>
        public static string hvStrTurnOff {
            get {
                return ResourceManager.GetString("hvStrTurnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hyper-V (VM Connect) ähnelt.
        /// </summary>
        public static string hvStrProtocolName {
            get {
                return ResourceManager.GetString("hvStrProtocolName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die insert pass in Putty ähnelt.
        /// </summary>
        public static string puttyInsertPass {
            get {
                return ResourceManager.GetString("puttyInsertPass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die insert user in Putty ähnelt.
        /// </summary>
        public static string puttyInsertUser {
            get {
                return ResourceManager.GetString("puttyInsertUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die putty.exe could not be found in the configured path.Automatic login, keyfile and jump-host functionality is disabled. ähnelt.
        /// </summary>
        public static string puttyMsgBodyPuttyNotFound {
            get {
                return ResourceManager.GetString("puttyMsgBodyPuttyNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die putty.exe not found ähnelt.
        /// </summary>
        public static string puttyMsgPuttyNotFound {
            get {
                return ResourceManager.GetString("puttyMsgPuttyNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die putty.exe not found! ähnelt.
        /// </summary>
        public static string puttyMsgTitlePuttyNotFound {
            get {
                return ResourceManager.GetString("puttyMsgTitlePuttyNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SSH (Putty / Links) ähnelt.
        /// </summary>
        public static string puttyStrProtocolName {
            get {
                return ResourceManager.GetString("puttyStrProtocolName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die putty.exe not found in (PUTTYPATH). ähnelt.
        /// </summary>
        public static string puttyStrPuttyNotFound {
            get {
                return ResourceManager.GetString("puttyStrPuttyNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die putty.exe found - start connection. ähnelt.
        /// </summary>
        public static string puttyStrPuttyOk {
            get {
                return ResourceManager.GetString("puttyStrPuttyOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Executables (*.exe)|*.exe ähnelt.
        /// </summary>
        public static string rdpFileFilterExe {
            get {
                return ResourceManager.GetString("rdpFileFilterExe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Process with window title: &quot;{0}&quot; could not be closed in time. Check if a Messagebox opened and close this manually. ähnelt.
        /// </summary>
        public static string rdpMsgBodyAppStartConflict {
            get {
                return ResourceManager.GetString("rdpMsgBodyAppStartConflict", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Process with console title: &quot;{0}&quot; could not be closed in time. Check if a Messagebox opened and close this manually. ähnelt.
        /// </summary>
        public static string rdpMsgBodyConsoleConflict {
            get {
                return ResourceManager.GetString("rdpMsgBodyConsoleConflict", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Are you sure you want to terminate the RDP session? ähnelt.
        /// </summary>
        public static string rdpMsgBoxDisconnectRdpBody {
            get {
                return ResourceManager.GetString("rdpMsgBoxDisconnectRdpBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die An RDP session is currently active. Do you want to disconnect the active session? ähnelt.
        /// </summary>
        public static string rdpMsgBoxDisconnectRdpMsg {
            get {
                return ResourceManager.GetString("rdpMsgBoxDisconnectRdpMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Session Disconnect ähnelt.
        /// </summary>
        public static string rdpMsgBoxDisconnectRdpTitle {
            get {
                return ResourceManager.GetString("rdpMsgBoxDisconnectRdpTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Head message from setting: &quot;{0}&quot; could not be closed in time. Check if a Messagebox opened and close this manually. ähnelt.
        /// </summary>
        public static string rdpMsgHeadSettingConflict {
            get {
                return ResourceManager.GetString("rdpMsgHeadSettingConflict", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Process with message title: &quot;{0}&quot; could not be closed in time. Check if a Messagebox opened and close this manually. ähnelt.
        /// </summary>
        public static string rdpMsgMessageAppStartConflict {
            get {
                return ResourceManager.GetString("rdpMsgMessageAppStartConflict", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Process with console message: &quot;{0}&quot; could not be closed in time. Check if a Messagebox opened and close this manually. ähnelt.
        /// </summary>
        public static string rdpMsgMessageConsoleConflict {
            get {
                return ResourceManager.GetString("rdpMsgMessageConsoleConflict", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Checking RDP resolution failed. ähnelt.
        /// </summary>
        public static string rdpStrCheckResFailed {
            get {
                return ResourceManager.GetString("rdpStrCheckResFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Remote Desktop Client 6.x or higer software found. ähnelt.
        /// </summary>
        public static string rdpStrClient6Found {
            get {
                return ResourceManager.GetString("rdpStrClient6Found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Remote Desktop Client 6.x or higher not found. ähnelt.
        /// </summary>
        public static string rdpStrClient6NotFound {
            get {
                return ResourceManager.GetString("rdpStrClient6NotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RDP connected. ähnelt.
        /// </summary>
        public static string rdpStrConntected {
            get {
                return ResourceManager.GetString("rdpStrConntected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Disconnect ähnelt.
        /// </summary>
        public static string rdpStrDisconnect {
            get {
                return ResourceManager.GetString("rdpStrDisconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Could not get RDP resolution! ähnelt.
        /// </summary>
        public static string rdpStrGetResFailed {
            get {
                return ResourceManager.GetString("rdpStrGetResFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Loading info about local drives failed. ähnelt.
        /// </summary>
        public static string rdpStrLoadLocalDrivesFailed {
            get {
                return ResourceManager.GetString("rdpStrLoadLocalDrivesFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Login completed successful. ähnelt.
        /// </summary>
        public static string rdpStrLoginComplete {
            get {
                return ResourceManager.GetString("rdpStrLoginComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Logoff ähnelt.
        /// </summary>
        public static string rdpStrLogoff {
            get {
                return ResourceManager.GetString("rdpStrLogoff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RDP (Windows Remote Desktop) ähnelt.
        /// </summary>
        public static string rdpStrProtocolName {
            get {
                return ResourceManager.GetString("rdpStrProtocolName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Server fonts / Remote fonts ähnelt.
        /// </summary>
        public static string strFontSummary {
            get {
                return ResourceManager.GetString("strFontSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Port - closed ähnelt.
        /// </summary>
        public static string strPortClosed {
            get {
                return ResourceManager.GetString("strPortClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Port - OK ähnelt.
        /// </summary>
        public static string strPortOk {
            get {
                return ResourceManager.GetString("strPortOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SSH-Keyfile ähnelt.
        /// </summary>
        public static string strSshKeyFile {
            get {
                return ResourceManager.GetString("strSshKeyFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete ähnelt.
        /// </summary>
        public static string strSshKeyfileDelete {
            get {
                return ResourceManager.GetString("strSshKeyfileDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Do you really want to delete this keyfile from list? ähnelt.
        /// </summary>
        public static string strSshKeyfileDeleteQuestion {
            get {
                return ResourceManager.GetString("strSshKeyfileDeleteQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import failed. ähnelt.
        /// </summary>
        public static string strSshKeyfileImportFailed {
            get {
                return ResourceManager.GetString("strSshKeyfileImportFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Config (*.conf)|*.conf ähnelt.
        /// </summary>
        public static string strTightVncFileFilter {
            get {
                return ResourceManager.GetString("strTightVncFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Config (*.vnc)|*.vnc ähnelt.
        /// </summary>
        public static string strUltraVncFileFilter {
            get {
                return ResourceManager.GetString("strUltraVncFileFilter", resourceCulture);
            }
        }
        
        public static string vncMsgBoxCatchFailed_Instruction {
            get {
                return ResourceManager.GetString("vncMsgBoxCatchFailed_Instruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VNC-Viewer could not be detected. ähnelt.
        /// </summary>
        public static string vncMsgBoxCatchFailed_Title {
            get {
                return ResourceManager.GetString("vncMsgBoxCatchFailed_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die There was an error saving the configuration: &quot;{0}&quot; zu ähneln.
        /// </summary>
        public static string vncMsgBoxSaveConfigFailed_Content {
            get {
                return ResourceManager.GetString("vncMsgBoxSaveConfigFailed_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error saving configuration file. ähnelt.
        /// </summary>
        public static string vncMsgBoxSaveConfigFailed_Instruction {
            get {
                return ResourceManager.GetString("vncMsgBoxSaveConfigFailed_Instruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error ähnelt.
        /// </summary>
        public static string vncMsgBoxSaveConfigFailed_Title {
            get {
                return ResourceManager.GetString("vncMsgBoxSaveConfigFailed_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Viewer binary not found! ähnelt.
        /// </summary>
        public static string vncMsgBoxViewerNotFound_Instruction {
            get {
                return ResourceManager.GetString("vncMsgBoxViewerNotFound_Instruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Viewer binary not found ähnelt.
        /// </summary>
        public static string vncMsgBoxViewerNotFound_Title {
            get {
                return ResourceManager.GetString("vncMsgBoxViewerNotFound_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Requirements found. ähnelt.
        /// </summary>
        public static string vpnStrRequirementsFound {
            get {
                return ResourceManager.GetString("vpnStrRequirementsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Devtools ähnelt.
        /// </summary>
        public static string webDevTools {
            get {
                return ResourceManager.GetString("webDevTools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All files (*.*)|*.* ähnelt.
        /// </summary>
        public static string webDownloadFilter {
            get {
                return ResourceManager.GetString("webDownloadFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Downloads ähnelt.
        /// </summary>
        public static string webDownloads {
            get {
                return ResourceManager.GetString("webDownloads", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Could not open download in viewer. ähnelt.
        /// </summary>
        public static string webErrorOpenDownloadBody {
            get {
                return ResourceManager.GetString("webErrorOpenDownloadBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Open failed ähnelt.
        /// </summary>
        public static string webErrorOpenDownloadTitle {
            get {
                return ResourceManager.GetString("webErrorOpenDownloadTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Could not open download folder. ähnelt.
        /// </summary>
        public static string webErrorOpenFolderBody {
            get {
                return ResourceManager.GetString("webErrorOpenFolderBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Open failed ähnelt.
        /// </summary>
        public static string webErrorOpenFolderTitle {
            get {
                return ResourceManager.GetString("webErrorOpenFolderTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Directx hardware acceleration should work. ähnelt.
        /// </summary>
        public static string webStrDxFound {
            get {
                return ResourceManager.GetString("webStrDxFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Directx support missing - on failed graphics drivers this could cause high cpu usage. ähnelt.
        /// </summary>
        public static string webStrDxNotFound {
            get {
                return ResourceManager.GetString("webStrDxNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Forward ähnelt.
        /// </summary>
        public static string webStrForward {
            get {
                return ResourceManager.GetString("webStrForward", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fullscreen ähnelt.
        /// </summary>
        public static string webStrFullscreen {
            get {
                return ResourceManager.GetString("webStrFullscreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Homepage ähnelt.
        /// </summary>
        public static string webStrHomepage {
            get {
                return ResourceManager.GetString("webStrHomepage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Internet Explorer compatibility mode set to IE10 (or higher). ähnelt.
        /// </summary>
        public static string webStrIeCompatibilityOk {
            get {
                return ResourceManager.GetString("webStrIeCompatibilityOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Internet Explorer not found. ähnelt.
        /// </summary>
        public static string webStrIeNotFound {
            get {
                return ResourceManager.GetString("webStrIeNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Back ähnelt.
        /// </summary>
        public static string webStringBack {
            get {
                return ResourceManager.GetString("webStringBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Load ähnelt.
        /// </summary>
        public static string webStrLoad {
            get {
                return ResourceManager.GetString("webStrLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Multi-Fullscreen ähnelt.
        /// </summary>
        public static string webStrMultiFullscreen {
            get {
                return ResourceManager.GetString("webStrMultiFullscreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Internet Explorer compatibility mode not set to IE10 (or higher)! ähnelt.
        /// </summary>
        public static string webStrNoIeCompatibilityMode {
            get {
                return ResourceManager.GetString("webStrNoIeCompatibilityMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Web (InternetExplorer) ähnelt.
        /// </summary>
        public static string webStrProtocolName {
            get {
                return ResourceManager.GetString("webStrProtocolName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Refresh ähnelt.
        /// </summary>
        public static string webStrRefresh {
            get {
                return ResourceManager.GetString("webStrRefresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Set username/password ähnelt.
        /// </summary>
        public static string webStrSetUserPassword {
            get {
                return ResourceManager.GetString("webStrSetUserPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Open URL if username/password could not be set automatically ähnelt.
        /// </summary>
        public static string webStrTypeUserPassword {
            get {
                return ResourceManager.GetString("webStrTypeUserPassword", resourceCulture);
            }
        }
    }
}
