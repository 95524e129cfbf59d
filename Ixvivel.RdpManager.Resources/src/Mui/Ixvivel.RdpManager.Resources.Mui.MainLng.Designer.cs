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
    public class MainLng {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MainLng() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ixvivel.RdpManager.Resources.Mui.MainLng", typeof(MainLng).Assembly);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Class ähnelt.
        /// </summary>
        public static string columnHeadClass {
            get {
                return ResourceManager.GetString("columnHeadClass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Date ähnelt.
        /// </summary>
        public static string columnHeadDate {
            get {
                return ResourceManager.GetString("columnHeadDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Message ähnelt.
        /// </summary>
        public static string columnHeadMessage {
            get {
                return ResourceManager.GetString("columnHeadMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        public static string columnHeadName {
            get {
                return ResourceManager.GetString("columnHeadName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Target ähnelt.
        /// </summary>
        public static string columnHeadTarget {
            get {
                return ResourceManager.GetString("columnHeadTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Path ähnelt.
        /// </summary>
        public static string columnHeadPath {
            get {
                return ResourceManager.GetString("columnHeadPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Arguments ähnelt.
        /// </summary>
        public static string columnHeadArgs {
            get {
                return ResourceManager.GetString("columnHeadArgs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Use credentials ähnelt.
        /// </summary>
        public static string columnHeadUseCreds {
            get {
                return ResourceManager.GetString("columnHeadUseCreds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Working folder ähnelt.
        /// </summary>
        public static string columnHeadWorkingDir {
            get {
                return ResourceManager.GetString("columnHeadWorkingDir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Embed in a tab ähnelt.
        /// </summary>
        public static string columnHeadIntegrate {
            get {
                return ResourceManager.GetString("columnHeadIntegrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Min. wait (s) ähnelt.
        /// </summary>
        public static string columnHeadMinWaitTime {
            get {
                return ResourceManager.GetString("columnHeadMinWaitTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Max. wait (s) ähnelt.
        /// </summary>
        public static string columnHeadMaxWaitTime {
            get {
                return ResourceManager.GetString("columnHeadMaxWaitTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wait for exit ähnelt.
        /// </summary>
        public static string columnHeadWaitForExit {
            get {
                return ResourceManager.GetString("columnHeadWaitForExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Max. exit wait (s) ähnelt.
        /// </summary>
        public static string columnHeadMaxEndWaitTime {
            get {
                return ResourceManager.GetString("columnHeadMaxEndWaitTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die In context menu ähnelt.
        /// </summary>
        public static string columnHeadShowInContextmenu {
            get {
                return ResourceManager.GetString("columnHeadShowInContextmenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The database could not be initialized. ähnelt.
        /// </summary>
        public static string errDatabaseInitFailed {
            get {
                return ResourceManager.GetString("errDatabaseInitFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The database provider file was not found. ähnelt.
        /// </summary>
        public static string errDbInterfaceFileNotFound {
            get {
                return ResourceManager.GetString("errDbInterfaceFileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The database provider holds no database interface. ähnelt.
        /// </summary>
        public static string errDbInterfaceNotFound {
            get {
                return ResourceManager.GetString("errDbInterfaceNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RDP Manager could not be started. ähnelt.
        /// </summary>
        public static string errMsgBoxInitAppFailedBody {
            get {
                return ResourceManager.GetString("errMsgBoxInitAppFailedBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Quick connect: no protocol found for the selected type. ähnelt.
        /// </summary>
        public static string logQuickConnectTypeNotFound {
            get {
                return ResourceManager.GetString("logQuickConnectTypeNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The Internet Explorer compatibility mode could not be written to the registry. ähnelt.
        /// </summary>
        public static string msgBodyIeCompatibilityFailed {
            get {
                return ResourceManager.GetString("msgBodyIeCompatibilityFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Setting the Internet Explorer compatibility mode failed. ähnelt.
        /// </summary>
        public static string msgBodyIeCompatibilityFailedInstruction {
            get {
                return ResourceManager.GetString("msgBodyIeCompatibilityFailedInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wrong password. ähnelt.
        /// </summary>
        public static string msgBoxAppPwBody {
            get {
                return ResourceManager.GetString("msgBoxAppPwBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The backup was created. ähnelt.
        /// </summary>
        public static string msgBoxBackupOkInstruction {
            get {
                return ResourceManager.GetString("msgBoxBackupOkInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The backup file was saved. ähnelt.
        /// </summary>
        public static string msgBoxBackupOkMessage {
            get {
                return ResourceManager.GetString("msgBoxBackupOkMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Backup ähnelt.
        /// </summary>
        public static string msgBoxBackupOkTitle {
            get {
                return ResourceManager.GetString("msgBoxBackupOkTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A database error occurred. Check the database now? ähnelt.
        /// </summary>
        public static string msgBoxBodyDbErrorCheck {
            get {
                return ResourceManager.GetString("msgBoxBodyDbErrorCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The session helper could not log off the session; it needs the rights to manage sessions on the server. ähnelt.
        /// </summary>
        public static string msgBoxBodyLogoff {
            get {
                return ResourceManager.GetString("msgBoxBodyLogoff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Session {0} will be logged off. ähnelt.
        /// </summary>
        public static string msgBoxBodyLogoffSession {
            get {
                return ResourceManager.GetString("msgBoxBodyLogoffSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Close all open connections first. ähnelt.
        /// </summary>
        public static string msgBoxChangeRestoreModeMsg {
            get {
                return ResourceManager.GetString("msgBoxChangeRestoreModeMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Without the password RDP Manager closes. ähnelt.
        /// </summary>
        public static string msgBoxCloseWarningBody {
            get {
                return ResourceManager.GetString("msgBoxCloseWarningBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Close RDP Manager? ähnelt.
        /// </summary>
        public static string msgBoxCloseWarningMsg {
            get {
                return ResourceManager.GetString("msgBoxCloseWarningMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Close ähnelt.
        /// </summary>
        public static string msgBoxCloseWarningTitle {
            get {
                return ResourceManager.GetString("msgBoxCloseWarningTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The configuration was saved. ähnelt.
        /// </summary>
        public static string msgBoxConfigSaved {
            get {
                return ResourceManager.GetString("msgBoxConfigSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The database could not be compressed. ähnelt.
        /// </summary>
        public static string msgBoxDbCompressFailed_Instruction {
            get {
                return ResourceManager.GetString("msgBoxDbCompressFailed_Instruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unused space was removed from the database file. ähnelt.
        /// </summary>
        public static string msgBoxDbCompressOk_Content {
            get {
                return ResourceManager.GetString("msgBoxDbCompressOk_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The database was compressed. ähnelt.
        /// </summary>
        public static string msgBoxDbCompressOk_Instruction {
            get {
                return ResourceManager.GetString("msgBoxDbCompressOk_Instruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Database error ähnelt.
        /// </summary>
        public static string msgBoxDbErrorTitle {
            get {
                return ResourceManager.GetString("msgBoxDbErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Close every running RDP Manager, then choose Retry. ähnelt.
        /// </summary>
        public static string msgBoxDbRepairExitAppContent {
            get {
                return ResourceManager.GetString("msgBoxDbRepairExitAppContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RDP Manager is still running. ähnelt.
        /// </summary>
        public static string msgBoxDbRepairExitAppInstruction {
            get {
                return ResourceManager.GetString("msgBoxDbRepairExitAppInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Database repair ähnelt.
        /// </summary>
        public static string msgBoxDbRepairExitAppTitle {
            get {
                return ResourceManager.GetString("msgBoxDbRepairExitAppTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete the selected icon? ähnelt.
        /// </summary>
        public static string msgBoxDelIconBody {
            get {
                return ResourceManager.GetString("msgBoxDelIconBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Items that use it get the default icon. ähnelt.
        /// </summary>
        public static string msgBoxDelIconMsg {
            get {
                return ResourceManager.GetString("msgBoxDelIconMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete icon ähnelt.
        /// </summary>
        public static string msgBoxDelIconTitle {
            get {
                return ResourceManager.GetString("msgBoxDelIconTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete the log entries up to the selected date? ähnelt.
        /// </summary>
        public static string msgBoxDelLogDate {
            get {
                return ResourceManager.GetString("msgBoxDelLogDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete the whole log? ähnelt.
        /// </summary>
        public static string msgBoxDelLogFull {
            get {
                return ResourceManager.GetString("msgBoxDelLogFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Deleted entries cannot be restored. ähnelt.
        /// </summary>
        public static string msgBoxDelLogMsg {
            get {
                return ResourceManager.GetString("msgBoxDelLogMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete log ähnelt.
        /// </summary>
        public static string msgBoxDelLogTitle {
            get {
                return ResourceManager.GetString("msgBoxDelLogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The file association could not be changed. ähnelt.
        /// </summary>
        public static string msgBoxFileAssociationFailedBody {
            get {
                return ResourceManager.GetString("msgBoxFileAssociationFailedBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Start RDP Manager as administrator and try again. ähnelt.
        /// </summary>
        public static string msgBoxFileAssociationFailedMsg {
            get {
                return ResourceManager.GetString("msgBoxFileAssociationFailedMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RDP Manager is not associated with .rdp files. Associate it now? ähnelt.
        /// </summary>
        public static string msgBoxFileAssociationNotFoundBody {
            get {
                return ResourceManager.GetString("msgBoxFileAssociationNotFoundBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No keeps asking at the next start, Cancel stops asking. ähnelt.
        /// </summary>
        public static string msgBoxFileAssociationNotFoundMsg {
            get {
                return ResourceManager.GetString("msgBoxFileAssociationNotFoundMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete this folder? ähnelt.
        /// </summary>
        public static string msgBoxFolderDeleteBody {
            get {
                return ResourceManager.GetString("msgBoxFolderDeleteBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Its connections and subfolders are deleted as well. ähnelt.
        /// </summary>
        public static string msgBoxFolderDeleteMsg {
            get {
                return ResourceManager.GetString("msgBoxFolderDeleteMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete folder {0} ähnelt.
        /// </summary>
        public static string msgBoxFolderDeleteTitle {
            get {
                return ResourceManager.GetString("msgBoxFolderDeleteTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The folder could not be saved. ähnelt.
        /// </summary>
        public static string msgBoxFolderFailedBody {
            get {
                return ResourceManager.GetString("msgBoxFolderFailedBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Check the entries and try again. ähnelt.
        /// </summary>
        public static string msgBoxFolderFailedMsg {
            get {
                return ResourceManager.GetString("msgBoxFolderFailedMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Folder ähnelt.
        /// </summary>
        public static string msgBoxFolderFailedTitle {
            get {
                return ResourceManager.GetString("msgBoxFolderFailedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The icon could not be saved. ähnelt.
        /// </summary>
        public static string msgBoxIconSaveFailedBody {
            get {
                return ResourceManager.GetString("msgBoxIconSaveFailedBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Choose another image file and try again. ähnelt.
        /// </summary>
        public static string msgBoxIconSaveFailedMsg {
            get {
                return ResourceManager.GetString("msgBoxIconSaveFailedMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Icons ähnelt.
        /// </summary>
        public static string msgBoxIconSaveFailedTitle {
            get {
                return ResourceManager.GetString("msgBoxIconSaveFailedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The connection view could not be loaded. ähnelt.
        /// </summary>
        public static string msgBoxLoadViewFailedInstruction {
            get {
                return ResourceManager.GetString("msgBoxLoadViewFailedInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Connection ähnelt.
        /// </summary>
        public static string msgBoxLoadViewFailedTitle {
            get {
                return ResourceManager.GetString("msgBoxLoadViewFailedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The MAC address could not be detected: {0} ähnelt.
        /// </summary>
        public static string msgBoxMacDetectFailedBody {
            get {
                return ResourceManager.GetString("msgBoxMacDetectFailedBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MAC address ähnelt.
        /// </summary>
        public static string msgBoxMacDetectFailedTitle {
            get {
                return ResourceManager.GetString("msgBoxMacDetectFailedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The session could not be logged off. ähnelt.
        /// </summary>
        public static string msgBoxMsgLogoff {
            get {
                return ResourceManager.GetString("msgBoxMsgLogoff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Log off the session on {0}? ähnelt.
        /// </summary>
        public static string msgBoxMsgLogoffSession {
            get {
                return ResourceManager.GetString("msgBoxMsgLogoffSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The running RDP Manager could not be reached. ähnelt.
        /// </summary>
        public static string msgBoxMutexStartFailedBody {
            get {
                return ResourceManager.GetString("msgBoxMutexStartFailedBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enter a name. ähnelt.
        /// </summary>
        public static string msgBoxNoGroupNameBody {
            get {
                return ResourceManager.GetString("msgBoxNoGroupNameBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die An item cannot be saved without a name. ähnelt.
        /// </summary>
        public static string msgBoxNoGroupNameMsg {
            get {
                return ResourceManager.GetString("msgBoxNoGroupNameMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name missing ähnelt.
        /// </summary>
        public static string msgBoxNoGroupNameTitle {
            get {
                return ResourceManager.GetString("msgBoxNoGroupNameTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No icon selected. ähnelt.
        /// </summary>
        public static string msgBoxNoIconChoosedBody {
            get {
                return ResourceManager.GetString("msgBoxNoIconChoosedBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Select an icon first. ähnelt.
        /// </summary>
        public static string msgBoxNoIconChoosedMsg {
            get {
                return ResourceManager.GetString("msgBoxNoIconChoosedMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Icons ähnelt.
        /// </summary>
        public static string msgBoxNoIconChoosedTitle {
            get {
                return ResourceManager.GetString("msgBoxNoIconChoosedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No log entries found. ähnelt.
        /// </summary>
        public static string msgBoxNoLogFoundBody {
            get {
                return ResourceManager.GetString("msgBoxNoLogFoundBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die There is nothing to delete. ähnelt.
        /// </summary>
        public static string msgBoxNoLogFoundMsg {
            get {
                return ResourceManager.GetString("msgBoxNoLogFoundMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Log ähnelt.
        /// </summary>
        public static string msgBoxNoLogFoundTitle {
            get {
                return ResourceManager.GetString("msgBoxNoLogFoundTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A plugin could not be loaded. ähnelt.
        /// </summary>
        public static string msgBoxPluginErrorBody {
            get {
                return ResourceManager.GetString("msgBoxPluginErrorBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error: {0} ähnelt.
        /// </summary>
        public static string msgBoxPluginErrorMsg {
            get {
                return ResourceManager.GetString("msgBoxPluginErrorMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Plugin {0} ähnelt.
        /// </summary>
        public static string msgBoxPluginErrorTitle {
            get {
                return ResourceManager.GetString("msgBoxPluginErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RDP Manager ähnelt.
        /// </summary>
        public static string msgBoxRdpManagerHead {
            get {
                return ResourceManager.GetString("msgBoxRdpManagerHead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RDP Manager ähnelt.
        /// </summary>
        public static string msgBoxRdpManagerTitle {
            get {
                return ResourceManager.GetString("msgBoxRdpManagerTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Remove this external application? ähnelt.
        /// </summary>
        public static string msgBoxRemoveExtAppInstruction {
            get {
                return ResourceManager.GetString("msgBoxRemoveExtAppInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die External applications ähnelt.
        /// </summary>
        public static string msgBoxRemoveExtAppTitle {
            get {
                return ResourceManager.GetString("msgBoxRemoveExtAppTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The repaired database could not be created. Open the help page on repairing a database? ähnelt.
        /// </summary>
        public static string msgBoxRepairDbCreateFailed_Content {
            get {
                return ResourceManager.GetString("msgBoxRepairDbCreateFailed_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The database repair failed. ähnelt.
        /// </summary>
        public static string msgBoxRepairDbCreateFailed_Instruction {
            get {
                return ResourceManager.GetString("msgBoxRepairDbCreateFailed_Instruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error: {0}
        ///   Open the help page on repairing a database? ähnelt.
        /// </summary>
        public static string msgBoxRepairDbFailed_Content {
            get {
                return ResourceManager.GetString("msgBoxRepairDbFailed_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The database repair failed. ähnelt.
        /// </summary>
        public static string msgBoxRepairDbFailed_Instruction {
            get {
                return ResourceManager.GetString("msgBoxRepairDbFailed_Instruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The old database file was kept as a .bak file beside it. ähnelt.
        /// </summary>
        public static string msgBoxRepairDbOkContent {
            get {
                return ResourceManager.GetString("msgBoxRepairDbOkContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The database was repaired. ähnelt.
        /// </summary>
        public static string msgBoxRepairDbOkInstruction {
            get {
                return ResourceManager.GetString("msgBoxRepairDbOkInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reset the window layout? ähnelt.
        /// </summary>
        public static string msgBoxResetWindows {
            get {
                return ResourceManager.GetString("msgBoxResetWindows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All windows go back to their default places. ähnelt.
        /// </summary>
        public static string msgBoxResetWindowsContent {
            get {
                return ResourceManager.GetString("msgBoxResetWindowsContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Window layout ähnelt.
        /// </summary>
        public static string msgBoxResetWindowsTitle {
            get {
                return ResourceManager.GetString("msgBoxResetWindowsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The backup and restore tool was not found beside RDP Manager. ähnelt.
        /// </summary>
        public static string msgBoxRestoreNoToolBody {
            get {
                return ResourceManager.GetString("msgBoxRestoreNoToolBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The restore cannot start. ähnelt.
        /// </summary>
        public static string msgBoxRestoreNoToolMsg {
            get {
                return ResourceManager.GetString("msgBoxRestoreNoToolMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Restore ähnelt.
        /// </summary>
        public static string msgBoxRestoreTitle {
            get {
                return ResourceManager.GetString("msgBoxRestoreTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The connection could not be saved. ähnelt.
        /// </summary>
        public static string msgBoxSaveFailedBody {
            get {
                return ResourceManager.GetString("msgBoxSaveFailedBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Check the entries and try again. ähnelt.
        /// </summary>
        public static string msgBoxSaveFailedMsg {
            get {
                return ResourceManager.GetString("msgBoxSaveFailedMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Save ähnelt.
        /// </summary>
        public static string msgBoxSaveFailedTitle {
            get {
                return ResourceManager.GetString("msgBoxSaveFailedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The external application could not be started. ähnelt.
        /// </summary>
        public static string msgBoxStartExtAppFailedInstruction {
            get {
                return ResourceManager.GetString("msgBoxStartExtAppFailedInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die External application ähnelt.
        /// </summary>
        public static string msgBoxStartExtAppFailedTitle {
            get {
                return ResourceManager.GetString("msgBoxStartExtAppFailedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Yes repairs the table, No skips it, Cancel stops the check. ähnelt.
        /// </summary>
        public static string msgBoxTableDefect_Content {
            get {
                return ResourceManager.GetString("msgBoxTableDefect_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A database table is damaged. Repair it? ähnelt.
        /// </summary>
        public static string msgBoxTableDefect_Instruction {
            get {
                return ResourceManager.GetString("msgBoxTableDefect_Instruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Damaged table ähnelt.
        /// </summary>
        public static string msgBoxTableDefect_Title {
            get {
                return ResourceManager.GetString("msgBoxTableDefect_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Yes fills in the missing rows, No skips this question, Cancel stops the check. ähnelt.
        /// </summary>
        public static string msgBoxTableEmpty_Content {
            get {
                return ResourceManager.GetString("msgBoxTableEmpty_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A database table lacks required rows. Add them? ähnelt.
        /// </summary>
        public static string msgBoxTableEmpty_Instruction {
            get {
                return ResourceManager.GetString("msgBoxTableEmpty_Instruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Missing table rows ähnelt.
        /// </summary>
        public static string msgBoxTableEmpty_Title {
            get {
                return ResourceManager.GetString("msgBoxTableEmpty_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Logoff ähnelt.
        /// </summary>
        public static string msgBoxTitleLogoff {
            get {
                return ResourceManager.GetString("msgBoxTitleLogoff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Log off session ähnelt.
        /// </summary>
        public static string msgBoxTitleLogoffSession {
            get {
                return ResourceManager.GetString("msgBoxTitleLogoffSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Protocol configuration ähnelt.
        /// </summary>
        public static string msgBoxTitleProtocolConfig {
            get {
                return ResourceManager.GetString("msgBoxTitleProtocolConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RDP Manager closes to install it. ähnelt.
        /// </summary>
        public static string msgBoxUpdateDownloadOkContent {
            get {
                return ResourceManager.GetString("msgBoxUpdateDownloadOkContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The update was downloaded. Install it now? ähnelt.
        /// </summary>
        public static string msgBoxUpdateDownloadOkInstruction {
            get {
                return ResourceManager.GetString("msgBoxUpdateDownloadOkInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Update ähnelt.
        /// </summary>
        public static string msgBoxUpdateDownloadOkTitle {
            get {
                return ResourceManager.GetString("msgBoxUpdateDownloadOkTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The update failed. ähnelt.
        /// </summary>
        public static string msgBoxUpdateFailedInstruction {
            get {
                return ResourceManager.GetString("msgBoxUpdateFailedInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Update ähnelt.
        /// </summary>
        public static string msgBoxUpdateFailedTitle {
            get {
                return ResourceManager.GetString("msgBoxUpdateFailedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Passwords can then no longer be shown in clear text. ähnelt.
        /// </summary>
        public static string msgDisableClearPwBody {
            get {
                return ResourceManager.GetString("msgDisableClearPwBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Passwords ähnelt.
        /// </summary>
        public static string msgDisableClearPwHead {
            get {
                return ResourceManager.GetString("msgDisableClearPwHead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hide passwords? ähnelt.
        /// </summary>
        public static string msgDisableClearPwMsg {
            get {
                return ResourceManager.GetString("msgDisableClearPwMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete this connection? ähnelt.
        /// </summary>
        public static string msgRemoveConnectionBody {
            get {
                return ResourceManager.GetString("msgRemoveConnectionBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Internet Explorer ähnelt.
        /// </summary>
        public static string msgTitleIeCompatibilityFailed {
            get {
                return ResourceManager.GetString("msgTitleIeCompatibilityFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add to jump list ähnelt.
        /// </summary>
        public static string strAddJumpList {
            get {
                return ResourceManager.GetString("strAddJumpList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All image formats ähnelt.
        /// </summary>
        public static string strAllImageFormats {
            get {
                return ResourceManager.GetString("strAllImageFormats", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Checkboxes ähnelt.
        /// </summary>
        public static string strCheckbox {
            get {
                return ResourceManager.GetString("strCheckbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Connect ähnelt.
        /// </summary>
        public static string strConnect {
            get {
                return ResourceManager.GetString("strConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Connect all ähnelt.
        /// </summary>
        public static string strConnectAll {
            get {
                return ResourceManager.GetString("strConnectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Connect with ähnelt.
        /// </summary>
        public static string strConnectWith {
            get {
                return ResourceManager.GetString("strConnectWith", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Connection ähnelt.
        /// </summary>
        public static string strConnection {
            get {
                return ResourceManager.GetString("strConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Connection error ähnelt.
        /// </summary>
        public static string strConnectionError {
            get {
                return ResourceManager.GetString("strConnectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Connection {0} failed. ähnelt.
        /// </summary>
        public static string strConnectionException {
            get {
                return ResourceManager.GetString("strConnectionException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Connection ID ähnelt.
        /// </summary>
        public static string strConnectionId {
            get {
                return ResourceManager.GetString("strConnectionId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Additional ähnelt.
        /// </summary>
        public static string strContextAdditional {
            get {
                return ResourceManager.GetString("strContextAdditional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Copy ähnelt.
        /// </summary>
        public static string strCopy {
            get {
                return ResourceManager.GetString("strCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The jump list entry could not be created. ähnelt.
        /// </summary>
        public static string strCreateJumpListEntryFailed {
            get {
                return ResourceManager.GetString("strCreateJumpListEntryFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Credentials ähnelt.
        /// </summary>
        public static string strCredentials {
            get {
                return ResourceManager.GetString("strCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Default ähnelt.
        /// </summary>
        public static string strDefault {
            get {
                return ResourceManager.GetString("strDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete ähnelt.
        /// </summary>
        public static string strDelete {
            get {
                return ResourceManager.GetString("strDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The jump list entry could not be deleted. ähnelt.
        /// </summary>
        public static string strDeleteJumpListEntryFailed {
            get {
                return ResourceManager.GetString("strDeleteJumpListEntryFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create a new, empty database. ähnelt.
        /// </summary>
        public static string strDescNewDb {
            get {
                return ResourceManager.GetString("strDescNewDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keep the settings in the user profile. ähnelt.
        /// </summary>
        public static string strDescNormalSetup {
            get {
                return ResourceManager.GetString("strDescNormalSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keep the settings beside the program. ähnelt.
        /// </summary>
        public static string strDescPortableSetup {
            get {
                return ResourceManager.GetString("strDescPortableSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Restore the data from a backup. ähnelt.
        /// </summary>
        public static string strDescRestoreBackup {
            get {
                return ResourceManager.GetString("strDescRestoreBackup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Description ähnelt.
        /// </summary>
        public static string strDescription {
            get {
                return ResourceManager.GetString("strDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Disconnect ähnelt.
        /// </summary>
        public static string strDisconnect {
            get {
                return ResourceManager.GetString("strDisconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit ähnelt.
        /// </summary>
        public static string strEdit {
            get {
                return ResourceManager.GetString("strEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die This connection is open. ähnelt.
        /// </summary>
        public static string strEditActiveConn {
            get {
                return ResourceManager.GetString("strEditActiveConn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Close the connection before editing it. ähnelt.
        /// </summary>
        public static string strEditActiveConnBody {
            get {
                return ResourceManager.GetString("strEditActiveConnBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die External applications ähnelt.
        /// </summary>
        public static string strExternalApps {
            get {
                return ResourceManager.GetString("strExternalApps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die File association ähnelt.
        /// </summary>
        public static string strFileAssociation {
            get {
                return ResourceManager.GetString("strFileAssociation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RDP Manager opens .rdp files. ähnelt.
        /// </summary>
        public static string strFileAssociationFound {
            get {
                return ResourceManager.GetString("strFileAssociationFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RDP Manager does not open .rdp files. ähnelt.
        /// </summary>
        public static string strFileAssociationNotFound {
            get {
                return ResourceManager.GetString("strFileAssociationNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Folder ähnelt.
        /// </summary>
        public static string strFolder {
            get {
                return ResourceManager.GetString("strFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hide ähnelt.
        /// </summary>
        public static string strHideWindow {
            get {
                return ResourceManager.GetString("strHideWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Important information ähnelt.
        /// </summary>
        public static string strImportantInfos {
            get {
                return ResourceManager.GetString("strImportantInfos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The program folder is not writable, so a portable setup is not possible. ähnelt.
        /// </summary>
        public static string strInitNoPortable {
            get {
                return ResourceManager.GetString("strInitNoPortable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Connections ähnelt.
        /// </summary>
        public static string strJumpListConnections {
            get {
                return ResourceManager.GetString("strJumpListConnections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lock ähnelt.
        /// </summary>
        public static string strJumpListLockApplication {
            get {
                return ResourceManager.GetString("strJumpListLockApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Credentials ähnelt.
        /// </summary>
        public static string strJumpListTaskCredentials {
            get {
                return ResourceManager.GetString("strJumpListTaskCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New connection ähnelt.
        /// </summary>
        public static string strJumpListTaskNewConnection {
            get {
                return ResourceManager.GetString("strJumpListTaskNewConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New folder ähnelt.
        /// </summary>
        public static string strJumpListTaskNewFolder {
            get {
                return ResourceManager.GetString("strJumpListTaskNewFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Settings ähnelt.
        /// </summary>
        public static string strJumpListTaskSettings {
            get {
                return ResourceManager.GetString("strJumpListTaskSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Key sequence ähnelt.
        /// </summary>
        public static string strKeySequence {
            get {
                return ResourceManager.GetString("strKeySequence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Key sequences ähnelt.
        /// </summary>
        public static string strKeySequences {
            get {
                return ResourceManager.GetString("strKeySequences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Locked ähnelt.
        /// </summary>
        public static string strLockscreen {
            get {
                return ResourceManager.GetString("strLockscreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Old log entries removed. ähnelt.
        /// </summary>
        public static string strLogCleanup {
            get {
                return ResourceManager.GetString("strLogCleanup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die This connection is not stored. ähnelt.
        /// </summary>
        public static string strLogNoStoredConnection {
            get {
                return ResourceManager.GetString("strLogNoStoredConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Move down ähnelt.
        /// </summary>
        public static string strMoveDown {
            get {
                return ResourceManager.GetString("strMoveDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Move up ähnelt.
        /// </summary>
        public static string strMoveUp {
            get {
                return ResourceManager.GetString("strMoveUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New ähnelt.
        /// </summary>
        public static string strNew {
            get {
                return ResourceManager.GetString("strNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Loading news... ähnelt.
        /// </summary>
        public static string strNewsLoading {
            get {
                return ResourceManager.GetString("strNewsLoading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No news found. ähnelt.
        /// </summary>
        public static string strNoNewsFound {
            get {
                return ResourceManager.GetString("strNoNewsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No update found. ähnelt.
        /// </summary>
        public static string strNoUpdateFound {
            get {
                return ResourceManager.GetString("strNoUpdateFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Some changes take effect after a restart. ähnelt.
        /// </summary>
        public static string strOptionsReboot {
            get {
                return ResourceManager.GetString("strOptionsReboot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Paste ähnelt.
        /// </summary>
        public static string strPaste {
            get {
                return ResourceManager.GetString("strPaste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The connection could not be pasted. ähnelt.
        /// </summary>
        public static string strPasteConFailed {
            get {
                return ResourceManager.GetString("strPasteConFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ping ähnelt.
        /// </summary>
        public static string strPing {
            get {
                return ResourceManager.GetString("strPing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Proxy ähnelt.
        /// </summary>
        public static string strProxyCredsCaption {
            get {
                return ResourceManager.GetString("strProxyCredsCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enter the user name and password for the proxy. ähnelt.
        /// </summary>
        public static string strProxyCredsMessage {
            get {
                return ResourceManager.GetString("strProxyCredsMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RDP Manager proxy ähnelt.
        /// </summary>
        public static string strProxyCredsTarget {
            get {
                return ResourceManager.GetString("strProxyCredsTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ask before connecting ähnelt.
        /// </summary>
        public static string strQcAskBeforeConnect {
            get {
                return ResourceManager.GetString("strQcAskBeforeConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reconnect ähnelt.
        /// </summary>
        public static string strReconnect {
            get {
                return ResourceManager.GetString("strReconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auto reconnect off ähnelt.
        /// </summary>
        public static string strReconnectOff {
            get {
                return ResourceManager.GetString("strReconnectOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auto reconnect on ähnelt.
        /// </summary>
        public static string strReconnectOn {
            get {
                return ResourceManager.GetString("strReconnectOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Remote ähnelt.
        /// </summary>
        public static string strRemote {
            get {
                return ResourceManager.GetString("strRemote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Remove from jump list ähnelt.
        /// </summary>
        public static string strRemoveJumpList {
            get {
                return ResourceManager.GetString("strRemoveJumpList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Restore ähnelt.
        /// </summary>
        public static string strRestore {
            get {
                return ResourceManager.GetString("strRestore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Searching for updates... ähnelt.
        /// </summary>
        public static string strSearchUpdates {
            get {
                return ResourceManager.GetString("strSearchUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Settings ähnelt.
        /// </summary>
        public static string strSettings {
            get {
                return ResourceManager.GetString("strSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Show ähnelt.
        /// </summary>
        public static string strShowWindow {
            get {
                return ResourceManager.GetString("strShowWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sort ähnelt.
        /// </summary>
        public static string strSort {
            get {
                return ResourceManager.GetString("strSort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The connection has no target. ähnelt.
        /// </summary>
        public static string strTargetNotDefined {
            get {
                return ResourceManager.GetString("strTargetNotDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0}, {1} pt, bold: {2}, italic: {3} ähnelt.
        /// </summary>
        public static string strTreeFontSummary {
            get {
                return ResourceManager.GetString("strTreeFontSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Overview ähnelt.
        /// </summary>
        public static string strTreeOverview {
            get {
                return ResourceManager.GetString("strTreeOverview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The update search failed. ähnelt.
        /// </summary>
        public static string strUpdateSearchFailed {
            get {
                return ResourceManager.GetString("strUpdateSearchFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Value ähnelt.
        /// </summary>
        public static string strValue {
            get {
                return ResourceManager.GetString("strValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wake on LAN ähnelt.
        /// </summary>
        public static string strWOL {
            get {
                return ResourceManager.GetString("strWOL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Connections ähnelt.
        /// </summary>
        public static string treeViewRootNode {
            get {
                return ResourceManager.GetString("treeViewRootNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cancel ähnelt.
        /// </summary>
        public static string strCancel {
            get {
                return ResourceManager.GetString("strCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Save ähnelt.
        /// </summary>
        public static string strSave {
            get {
                return ResourceManager.GetString("strSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Close ähnelt.
        /// </summary>
        public static string strClose {
            get {
                return ResourceManager.GetString("strClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Refresh ähnelt.
        /// </summary>
        public static string strRefresh {
            get {
                return ResourceManager.GetString("strRefresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Protocol ähnelt.
        /// </summary>
        public static string strProtocol {
            get {
                return ResourceManager.GetString("strProtocol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Do not use ähnelt.
        /// </summary>
        public static string strNotUsed {
            get {
                return ResourceManager.GetString("strNotUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reopen connections ähnelt.
        /// </summary>
        public static string strReconnectTitle {
            get {
                return ResourceManager.GetString("strReconnectTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Open these connections of the last session again? ähnelt.
        /// </summary>
        public static string strReconnectQuestion {
            get {
                return ResourceManager.GetString("strReconnectQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Quick connect ähnelt.
        /// </summary>
        public static string strQuickConnectTitle {
            get {
                return ResourceManager.GetString("strQuickConnectTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Group settings ähnelt.
        /// </summary>
        public static string strGroupSettings {
            get {
                return ResourceManager.GetString("strGroupSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Group credentials ähnelt.
        /// </summary>
        public static string strGroupCredentials {
            get {
                return ResourceManager.GetString("strGroupCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete this profile? ähnelt.
        /// </summary>
        public static string msgBoxDelProfileInstruction {
            get {
                return ResourceManager.GetString("msgBoxDelProfileInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sessions ähnelt.
        /// </summary>
        public static string strSessions {
            get {
                return ResourceManager.GetString("strSessions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Log off ähnelt.
        /// </summary>
        public static string strLogoff {
            get {
                return ResourceManager.GetString("strLogoff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Send message ähnelt.
        /// </summary>
        public static string strSendMessage {
            get {
                return ResourceManager.GetString("strSendMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Message to the session's user: ähnelt.
        /// </summary>
        public static string strMessage {
            get {
                return ResourceManager.GetString("strMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Processes ähnelt.
        /// </summary>
        public static string strProcesses {
            get {
                return ResourceManager.GetString("strProcesses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Connection log ähnelt.
        /// </summary>
        public static string strConnectionLog {
            get {
                return ResourceManager.GetString("strConnectionLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reset log ähnelt.
        /// </summary>
        public static string strResetLog {
            get {
                return ResourceManager.GetString("strResetLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Last connection ähnelt.
        /// </summary>
        public static string columnHeadLastConnection {
            get {
                return ResourceManager.GetString("columnHeadLastConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Last duration ähnelt.
        /// </summary>
        public static string columnHeadLastConTime {
            get {
                return ResourceManager.GetString("columnHeadLastConTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Total duration ähnelt.
        /// </summary>
        public static string columnHeadConTime {
            get {
                return ResourceManager.GetString("columnHeadConTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Last user ähnelt.
        /// </summary>
        public static string columnHeadLastUser {
            get {
                return ResourceManager.GetString("columnHeadLastUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &amp;File ähnelt.
        /// </summary>
        public static string strMenuFile {
            get {
                return ResourceManager.GetString("strMenuFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &amp;View ähnelt.
        /// </summary>
        public static string strMenuView {
            get {
                return ResourceManager.GetString("strMenuView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &amp;Tools ähnelt.
        /// </summary>
        public static string strMenuTools {
            get {
                return ResourceManager.GetString("strMenuTools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &amp;Plugins ähnelt.
        /// </summary>
        public static string strMenuPlugins {
            get {
                return ResourceManager.GetString("strMenuPlugins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &amp;Help ähnelt.
        /// </summary>
        public static string strMenuHelp {
            get {
                return ResourceManager.GetString("strMenuHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Database ähnelt.
        /// </summary>
        public static string strMenuDatabase {
            get {
                return ResourceManager.GetString("strMenuDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Options ähnelt.
        /// </summary>
        public static string strOptions {
            get {
                return ResourceManager.GetString("strOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Protocol configuration ähnelt.
        /// </summary>
        public static string strProtocolConfiguration {
            get {
                return ResourceManager.GetString("strProtocolConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Log ähnelt.
        /// </summary>
        public static string strLog {
            get {
                return ResourceManager.GetString("strLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die News ähnelt.
        /// </summary>
        public static string strNews {
            get {
                return ResourceManager.GetString("strNews", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Requirement check ähnelt.
        /// </summary>
        public static string strRequirementCheck {
            get {
                return ResourceManager.GetString("strRequirementCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Backup ähnelt.
        /// </summary>
        public static string strBackup {
            get {
                return ResourceManager.GetString("strBackup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Check database ähnelt.
        /// </summary>
        public static string strDbCheck {
            get {
                return ResourceManager.GetString("strDbCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Repair database ähnelt.
        /// </summary>
        public static string strDbRepair {
            get {
                return ResourceManager.GetString("strDbRepair", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Compress database ähnelt.
        /// </summary>
        public static string strDbCompress {
            get {
                return ResourceManager.GetString("strDbCompress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Restore mode ähnelt.
        /// </summary>
        public static string strRestoreMode {
            get {
                return ResourceManager.GetString("strRestoreMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Clean database ähnelt.
        /// </summary>
        public static string strCleanDatabase {
            get {
                return ResourceManager.GetString("strCleanDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} deleted entries removed from the database. ähnelt.
        /// </summary>
        public static string strCleanDatabaseDone {
            get {
                return ResourceManager.GetString("strCleanDatabaseDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The database cannot be cleaned in restore mode. ähnelt.
        /// </summary>
        public static string strCleanDatabaseRestoreMode {
            get {
                return ResourceManager.GetString("strCleanDatabaseRestoreMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Active plugins ähnelt.
        /// </summary>
        public static string strPluginList {
            get {
                return ResourceManager.GetString("strPluginList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Help ähnelt.
        /// </summary>
        public static string strHelp {
            get {
                return ResourceManager.GetString("strHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Feedback ähnelt.
        /// </summary>
        public static string strFeedback {
            get {
                return ResourceManager.GetString("strFeedback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Send support report ähnelt.
        /// </summary>
        public static string strSupportReport {
            get {
                return ResourceManager.GetString("strSupportReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Check for updates ähnelt.
        /// </summary>
        public static string strUpdate {
            get {
                return ResourceManager.GetString("strUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die About ähnelt.
        /// </summary>
        public static string strAbout {
            get {
                return ResourceManager.GetString("strAbout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Exit ähnelt.
        /// </summary>
        public static string strExit {
            get {
                return ResourceManager.GetString("strExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Toolbar ähnelt.
        /// </summary>
        public static string strToolbar {
            get {
                return ResourceManager.GetString("strToolbar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Status bar ähnelt.
        /// </summary>
        public static string strStatusStrip {
            get {
                return ResourceManager.GetString("strStatusStrip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Search ähnelt.
        /// </summary>
        public static string strSearch {
            get {
                return ResourceManager.GetString("strSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Switch tabs ähnelt.
        /// </summary>
        public static string strTabSwap {
            get {
                return ResourceManager.GetString("strTabSwap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Screenshot ähnelt.
        /// </summary>
        public static string strScreenshot {
            get {
                return ResourceManager.GetString("strScreenshot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} connections are open. ähnelt.
        /// </summary>
        public static string msgBoxCloseOpenConnections {
            get {
                return ResourceManager.GetString("msgBoxCloseOpenConnections", resourceCulture);
            }
        }
    }
}
