namespace Ixvivel.RdpManager.Resources.Mui {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der Option /str erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Tools {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Tools() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ixvivel.RdpManager.Resources.Mui.Tools", typeof(Tools).Assembly);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die backup info not found. ähnelt.
        /// </summary>
        public static string BackupRestoreBackupInfoNotFound {
            get {
                return ResourceManager.GetString("BackupRestoreBackupInfoNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Backup zip not found. ähnelt.
        /// </summary>
        public static string BackupRestoreBackupZipNotFound {
            get {
                return ResourceManager.GetString("BackupRestoreBackupZipNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Backup ähnelt.
        /// </summary>
        public static string BackupRestoreBtnBackup {
            get {
                return ResourceManager.GetString("BackupRestoreBtnBackup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OK ähnelt.
        /// </summary>
        public static string BackupRestoreBtnOk {
            get {
                return ResourceManager.GetString("BackupRestoreBtnOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Restore ähnelt.
        /// </summary>
        public static string BackupRestoreBtnRestore {
            get {
                return ResourceManager.GetString("BackupRestoreBtnRestore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Could not create backup! ähnelt.
        /// </summary>
        public static string BackupRestoreCreateBackupFailed {
            get {
                return ResourceManager.GetString("BackupRestoreCreateBackupFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Deleting zu ähneln.
        /// </summary>
        public static string BackupRestoreDeleteTarget {
            get {
                return ResourceManager.GetString("BackupRestoreDeleteTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Extract zip file failed. ähnelt.
        /// </summary>
        public static string BackupRestoreExtractZipFailed {
            get {
                return ResourceManager.GetString("BackupRestoreExtractZipFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Invalid call! The path (2nd argument) must not be empty. ähnelt.
        /// </summary>
        public static string BackupRestoreMsgBoxArgsLengthContent {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxArgsLengthContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Invalid call! ähnelt.
        /// </summary>
        public static string BackupRestoreMsgBoxArgsLengthMsg {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxArgsLengthMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Args length failed ähnelt.
        /// </summary>
        public static string BackupRestoreMsgBoxArgsLengthTitle {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxArgsLengthTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die This application should not be running while restoring a backup! ähnelt.
        /// </summary>
        public static string BackupRestoreMsgBoxCloseAppBody {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxCloseAppBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die It is strongly recommended to close it before continuing. ähnelt.
        /// </summary>
        public static string BackupRestoreMsgBoxCloseAppMsg {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxCloseAppMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please close application. ähnelt.
        /// </summary>
        public static string BackupRestoreMsgBoxCloseAppTitle {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxCloseAppTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die API call failed ähnelt.
        /// </summary>
        public static string BackupRestoreMsgBoxErrorTitle {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Extraction of the backup zip file failed. Abort restore and logon to your linux winMgr server console. Extract backup.zip manualy. ähnelt.
        /// </summary>
        public static string BackupRestoreMsgBoxExtractBackupFailedBody {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxExtractBackupFailedBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Could not extract backup.zip. ähnelt.
        /// </summary>
        public static string BackupRestoreMsgBoxExtractBackupFailedMsg {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxExtractBackupFailedMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The path &apos;{0}&apos; could not be found.
        /// </summary>
        public static string BackupRestoreMsgBoxPathNotFoundContent {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxPathNotFoundContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Path not found (3rd parameter) ähnelt.
        /// </summary>
        public static string BackupRestoreMsgBoxPathNotFoundInstruction {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxPathNotFoundInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Path not found ähnelt.
        /// </summary>
        public static string BackupRestoreMsgBoxPathNotFoundTitle {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxPathNotFoundTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Restore backup now? ähnelt.
        /// </summary>
        public static string BackupRestoreMsgBoxRestoreBackupMsg {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxRestoreBackupMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Request zu ähneln.
        /// </summary>
        public static string BackupRestoreMsgBoxRestoreBackupTitle {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxRestoreBackupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The restore is done.
        /// </summary>
        public static string BackupRestoreMsgBoxRestoreDoneBody {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxRestoreDoneBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Restore done. ähnelt.
        /// </summary>
        public static string BackupRestoreMsgBoxRestoreDoneMsg {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxRestoreDoneMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Request zu ähneln.
        /// </summary>
        public static string BackupRestoreMsgBoxRestoreDoneTitle {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxRestoreDoneTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The restore failed.
        /// </summary>
        public static string BackupRestoreMsgBoxRestoreFailedBody {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxRestoreFailedBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Restore failed. ähnelt.
        /// </summary>
        public static string BackupRestoreMsgBoxRestoreFailedMsg {
            get {
                return ResourceManager.GetString("BackupRestoreMsgBoxRestoreFailedMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die reading backup info failed ähnelt.
        /// </summary>
        public static string BackupRestoreReadBackupInfoFailed {
            get {
                return ResourceManager.GetString("BackupRestoreReadBackupInfoFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Restore backup ähnelt.
        /// </summary>
        public static string BackupRestoreRestoreBackupFailed {
            get {
                return ResourceManager.GetString("BackupRestoreRestoreBackupFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Restore canceled by user ähnelt.
        /// </summary>
        public static string BackupRestoreRestoreCanceledByUser {
            get {
                return ResourceManager.GetString("BackupRestoreRestoreCanceledByUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Restore backup data... ähnelt.
        /// </summary>
        public static string BackupRestoreRestoreData {
            get {
                return ResourceManager.GetString("BackupRestoreRestoreData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Show info failed ähnelt.
        /// </summary>
        public static string BackupRestoreShowBackupInfoFailed {
            get {
                return ResourceManager.GetString("BackupRestoreShowBackupInfoFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create backup aboart by user ähnelt.
        /// </summary>
        public static string BackupRestoreStrBackupAbortByUser {
            get {
                return ResourceManager.GetString("BackupRestoreStrBackupAbortByUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RDP Manager: ähnelt.
        /// </summary>
        public static string BackupRestoreStrBackupAppVersion {
            get {
                return ResourceManager.GetString("BackupRestoreStrBackupAppVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Comment: ähnelt.
        /// </summary>
        public static string BackupRestoreStrBackupComment {
            get {
                return ResourceManager.GetString("BackupRestoreStrBackupComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DB type: ähnelt.
        /// </summary>
        public static string BackupRestoreStrBackupDbtype {
            get {
                return ResourceManager.GetString("BackupRestoreStrBackupDbtype", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die (*.backup)|*.backup ähnelt.
        /// </summary>
        public static string BackupRestoreStrBackupFileFilter {
            get {
                return ResourceManager.GetString("BackupRestoreStrBackupFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RDP Manager internal error: The call &apos;int backupappinfoStatus()&apos; should not returned false.
        /// </summary>
        public static string BackupRestoreStrBackupFileNotFound {
            get {
                return ResourceManager.GetString("BackupRestoreStrBackupFileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Backup from ähnelt.
        /// </summary>
        public static string BackupRestoreStrBackupInfoTitle {
            get {
                return ResourceManager.GetString("BackupRestoreStrBackupInfoTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Time: ähnelt.
        /// </summary>
        public static string BackupRestoreStrBackupTime {
            get {
                return ResourceManager.GetString("BackupRestoreStrBackupTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Creating backup... ähnelt.
        /// </summary>
        public static string BackupRestoreStrCreateBackup {
            get {
                return ResourceManager.GetString("BackupRestoreStrCreateBackup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Checking column &apos;{0}&apos; from &apos;{1}&apos; .....
        /// </summary>
        public static string DbManagerLogCheckField {
            get {
                return ResourceManager.GetString("DbManagerLogCheckField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &apos;column {0} from table {1}&apos; could not be created.  mysql errorcode: {2} Message: &apos;{3}&apos;
        /// </summary>
        public static string DbManagerLogCheckFieldFailed {
            get {
                return ResourceManager.GetString("DbManagerLogCheckFieldFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Checking table &apos;{0}&apos; .....
        /// </summary>
        public static string DbManagerLogCheckTable {
            get {
                return ResourceManager.GetString("DbManagerLogCheckTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  mysql message: &apos;{0}&apos;
        /// </summary>
        public static string DbManagerLogCommonError {
            get {
                return ResourceManager.GetString("DbManagerLogCommonError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Creating column &apos;{0}&apos; from table &apos;{1}&apos; .....
        /// </summary>
        public static string DbManagerLogCreateField {
            get {
                return ResourceManager.GetString("DbManagerLogCreateField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &apos;column {0} from table {1}&apos; could not be created.  mysql errorcode: {2} Message: &apos;{3}&apos;
        /// </summary>
        public static string DbManagerLogCreateFieldFailed {
            get {
                return ResourceManager.GetString("DbManagerLogCreateFieldFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Creating table &apos;{0}&apos; done.
        /// </summary>
        public static string DbManagerLogCreateTableDone {
            get {
                return ResourceManager.GetString("DbManagerLogCreateTableDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &apos;table {0}&apos; could not be created.  mysql errorcode: {2} Message: &apos;{1}&apos;
        /// </summary>
        public static string DbManagerLogCreateTableFailed {
            get {
                return ResourceManager.GetString("DbManagerLogCreateTableFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WARNING: DB check manualy canceled by user.
        /// </summary>
        public static string DbManagerLogDbCheckCanceled {
            get {
                return ResourceManager.GetString("DbManagerLogDbCheckCanceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Database check finished after &apos;{0}&apos; seconds. (WARNING: DB check is canceled in debug modus! Check is differency to live mode!)
        /// </summary>
        public static string DbManagerLogDbCheckDone {
            get {
                return ResourceManager.GetString("DbManagerLogDbCheckDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Database &apos;{0}&apos; exists. ähnelt.
        /// </summary>
        public static string DbManagerLogDbExists {
            get {
                return ResourceManager.GetString("DbManagerLogDbExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Database &apos;{0}&apos; could not be found. ähnelt.
        /// </summary>
        public static string DbManagerLogDbNotFound {
            get {
                return ResourceManager.GetString("DbManagerLogDbNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drop jump columns from table &apos;{0}&apos; .....
        /// </summary>
        public static string DbManagerLogDropTable {
            get {
                return ResourceManager.GetString("DbManagerLogDropTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dropping jump columns from table &apos;{0}&apos; done.
        /// </summary>
        public static string DbManagerLogDropTableDone {
            get {
                return ResourceManager.GetString("DbManagerLogDropTableDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &apos;table {0}&apos; could not be created.  mysql errorcode: {2} Message: &apos;{1}&apos;
        /// </summary>
        public static string DbManagerLogDropTableFailed {
            get {
                return ResourceManager.GetString("DbManagerLogDropTableFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FINISHED: Database check has found &apos;{0}&apos; errors in tables or columns.
        /// </summary>
        public static string DbManagerLogErrorsFound {
            get {
                return ResourceManager.GetString("DbManagerLogErrorsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FINISHED: Database check has solved &apos;{0}&apos; errors.
        /// </summary>
        public static string DbManagerLogErrorsSolved {
            get {
                return ResourceManager.GetString("DbManagerLogErrorsSolved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Column &apos;{0}&apos; added to table &apos;{1}&apos; with scheme: &apos;{2}&apos;.
        /// </summary>
        public static string DbManagerLogFieldCreated {
            get {
                return ResourceManager.GetString("DbManagerLogFieldCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inserting data...
        /// </summary>
        public static string DbManagerLogInsertDataDone {
            get {
                return ResourceManager.GetString("DbManagerLogInsertDataDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &apos;{0}&apos; rows inserted. Done.
        /// </summary>
        public static string DbManagerLogInsertDataFailed {
            get {
                return ResourceManager.GetString("DbManagerLogInsertDataFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die sec. ähnelt.
        /// </summary>
        public static string DbManagerLogSeconds {
            get {
                return ResourceManager.GetString("DbManagerLogSeconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Table &apos;{0}&apos; check FINISHED.
        /// </summary>
        public static string DbManagerLogTableCheckDone {
            get {
                return ResourceManager.GetString("DbManagerLogTableCheckDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die db validator object not found ähnelt.
        /// </summary>
        public static string DbManagerLogValidatorNotFound {
            get {
                return ResourceManager.GetString("DbManagerLogValidatorNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All errros has been solved. ähnelt.
        /// </summary>
        public static string DbManagerMsgBoxDbCheckDoneInstruction {
            get {
                return ResourceManager.GetString("DbManagerMsgBoxDbCheckDoneInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Database check finished. ähnelt.
        /// </summary>
        public static string DbManagerMsgBoxDbCheckDoneTitle {
            get {
                return ResourceManager.GetString("DbManagerMsgBoxDbCheckDoneTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die table &apos;{0}&apos;, column &apos;{1}&apos; could not be found ähnelt.
        /// </summary>
        public static string DbManagerMsgBoxMandatoryFieldNotFoundInstruction {
            get {
                return ResourceManager.GetString("DbManagerMsgBoxMandatoryFieldNotFoundInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die An internal mandatory field/table does not exists in the database. ähnelt.
        /// </summary>
        public static string DbManagerMsgBoxMandatoryFieldNotFoundText {
            get {
                return ResourceManager.GetString("DbManagerMsgBoxMandatoryFieldNotFoundText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Internal error ähnelt.
        /// </summary>
        public static string DbManagerMsgBoxMandatoryFieldNotFoundTitle {
            get {
                return ResourceManager.GetString("DbManagerMsgBoxMandatoryFieldNotFoundTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die table &apos;{0}&apos;, column &apos;{1}&apos; value &apos;{2}&apos; could not be found ähnelt.
        /// </summary>
        public static string DbManagerMsgBoxTableValueNotFoundInstruction {
            get {
                return ResourceManager.GetString("DbManagerMsgBoxTableValueNotFoundInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Internal error ähnelt.
        /// </summary>
        public static string DbManagerMsgBoxTableValueNotFoundTitle {
            get {
                return ResourceManager.GetString("DbManagerMsgBoxTableValueNotFoundTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The call &apos;{0}&apos; to the RDP Manager console executable should have at leat &apos;{1}&apos; parameter! ähnelt.
        /// </summary>
        public static string ExecutorParameterCountFailed {
            get {
                return ResourceManager.GetString("ExecutorParameterCountFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die program start failed ähnelt.
        /// </summary>
        public static string ExecutorParameterError {
            get {
                return ResourceManager.GetString("ExecutorParameterError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die An error occurred during authentication. This security keys are maybe not equal! ähnelt.
        /// </summary>
        public static string ExecutorSecurityKeyError {
            get {
                return ResourceManager.GetString("ExecutorSecurityKeyError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Start failed! Reason: ähnelt.
        /// </summary>
        public static string ExecutorStartFailed {
            get {
                return ResourceManager.GetString("ExecutorStartFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Register RDP manager shortcut failed. ähnelt.
        /// </summary>
        public static string FileRegShortcutFailed {
            get {
                return ResourceManager.GetString("FileRegShortcutFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IE found, version is ähnelt.
        /// </summary>
        public static string webStrIeFound {
            get {
                return ResourceManager.GetString("webStrIeFound", resourceCulture);
            }
        }
    }
}
