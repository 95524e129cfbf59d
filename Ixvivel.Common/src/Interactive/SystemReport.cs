/*
 * Collects application, process, operating system, hardware, drive and file details on a
 * BackgroundWorker and renders them as a German-language HTML report. It then either posts the
 * report to a mail endpoint or saves it locally. GenerateReportAsync wires the worker to
 * DoReportGeneration and GenerationCompleted and then shows a modal progress form. The public send
 * and save entry points only set a flag before calling it. DoReportGeneration fills the report
 * properties once per instance and calls SendReport when sending. GenerationCompleted reacts to
 * the WorkerResponce result with message boxes or a save dialog. Without attachments the HTML
 * travels as a form POST or is written as one file; with attachments it is zipped together with
 * them.
 */
using Ixvivel.Common.ErrorManager;
using Ixvivel.Common.Mui;
using Ixvivel.Common.SystemEx;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Devices;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Management;
using System.Net;
using System.Security.Principal;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Ixvivel.Common.Interactive
{
    /// <summary>
    ///     Ixvivel System Report
    /// </summary>
    public class SystemReport
    {
        #region Construction

        /// <summary>
        /// Creates empty Files and Drives lists so the collectors can add to them and GenerateHtml
        /// can iterate them without null checks. Sets the proxy to the system default. Id stays
        /// Guid.Empty and every string property stays null until something sets it.
        /// </summary>
        public SystemReport()
        {
            Files = new List<ReportFileInfo>();
            Drives = new List<ReportDriveInfo>();
            ProxyAutoConfig = true;
        }
        #endregion

        #region Members

        /// <summary>
        /// Backs CrashException, whose setter also copies its details into the flat ExceptionMsg,
        /// StackTrace, TargetSite and InnerExceptionMsg strings used by GenerateHtml.
        /// </summary>
        private Exception _crashException;
        /// <summary>
        /// Set by GenerateReportAndSendAsync. DoReportGeneration reads it to decide whether to
        /// send, and GenerationCompleted reads it to pick the success message. Nothing in this
        /// class clears it, so it stays set for later runs on the same instance.
        /// </summary>
        private bool _sendReportAfterGeneration;
        /// <summary>
        /// Set by GenerateReportAndSaveAsync. While true, GenerationCompleted opens the save dialog
        /// whatever result the worker returned.
        /// </summary>
        private bool _saveReportAfterGeneration;
        /// <summary>
        /// Becomes true only after every collection step has succeeded. While it is true,
        /// DoReportGeneration skips collection, so a second run on the same instance reuses the
        /// earlier data instead of appending to Files and Drives again.
        /// </summary>
        private bool _reportGenerated;
        /// <summary>
        /// Port of the explicit proxy. HttpPost reads it only when ProxyAutoConfig is false,
        /// together with ProxyServer.
        /// </summary>
        public int ProxyPort;
        #endregion 

        #region Properties

        /// <summary>
        ///     The application name
        /// </summary>
        public string AppName { get; set; }

        /// <summary>
        ///     ID des SystemReport Objektes
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///     The senders E-Mail
        /// </summary>
        public string SenderMail { get; set; }

        /// <summary>
        ///     Anmerkung des Senders zu dem Systembericht
        /// </summary>
        public string SenderComment { get; set; }

        /// <summary>
        ///     Date and time the fault occured
        /// </summary>
        public DateTime CrashTime { get; set; }

        /// <summary>
        ///     Date and time the fault occured
        /// </summary>
        public int CrashTimeStamp
        {
            // Whole seconds since the Unix epoch, computed from CrashTime as it stands with no
            // time-zone conversion.
            get
            {
                return Date2TimeStamp(CrashTime);
            }
            // Writing a timestamp overwrites CrashTime, so both properties are two views of one
            // stored value.
            set
            {
                CrashTime = TimeStamp2Date(value);
            }
        }

        /// <summary>
        ///     Application path in which the fault occured
        /// </summary>
        public string AppPath { get; set; }

        /// <summary>
        ///     Application version number
        /// </summary>
        public string AppVersion { get; set; }

        /// <summary>
        ///     Product version number
        /// </summary>
        public string AppProductVersion { get; set; }

        /// <summary>
        ///     Application platform
        /// </summary>
        public string ApplicationPlatform { get; set; }

        /// <summary>
        ///     Exception thrown by the application
        /// </summary>
        internal Exception CrashException
        {
            get { return _crashException; }
            // The value is stored before its members are read, so a null value is kept and then
            // raises NullReferenceException at value.Message.
            set
            {
                _crashException = value;

                ExceptionMsg = value.Message;

                // Stack trace, target site and inner message are copied only when present. A later
                // exception that lacks them leaves the strings from an earlier exception in place.
                if (value.StackTrace != null)
                    StackTrace = value.StackTrace;

                if (value.TargetSite != null)
                    TargetSite = value.TargetSite.ToString();

                if (value.InnerException != null)
                    InnerExceptionMsg = value.InnerException.Message;
            }
        }

        /// <summary>
        ///     Exception message
        /// </summary>
        public string ExceptionMsg { get; set; }

        /// <summary>
        ///     Exception stacktrace
        /// </summary>
        public string StackTrace { get; set; }

        /// <summary>
        ///     Exception target site
        /// </summary>
        public string TargetSite { get; set; }

        /// <summary>
        ///     Inner exception message
        /// </summary>
        public string InnerExceptionMsg { get; set; }

        /// <summary>
        ///     OS version and service pack
        /// </summary>
        public string OsVersion { get; set; }

        /// <summary>
        ///     OS Architecture
        /// </summary>
        public string OsArchitecture { get; set; }

        /// <summary>
        ///     OS time in minutes since last boot
        /// </summary>
        public double OsUptime { get; set; }

        /// <summary>
        ///     OS Language name
        /// </summary>
        public string OsLanguage { get; set; }

        /// <summary>
        ///     CPU name
        /// </summary>
        public string Cpu { get; set; }

        /// <summary>
        ///     RAM total size
        /// </summary>
        public double Ram { get; set; }

        /// <summary>
        ///     RAM free
        /// </summary>
        public double RamFree { get; set; }

        /// <summary>
        ///     Info about application files
        /// </summary>
        public List<ReportFileInfo> Files { get; set; }

        /// <summary>
        ///     Info about volumes on the system
        /// </summary>
        public List<ReportDriveInfo> Drives { get; set; }

        /// <summary>
        ///     Attachments files send with the report
        /// </summary>
        public string[] Attachments { get; set; }

        /// <summary>
        ///     Datum in Unix TimeStamp umwandeln
        /// </summary>
        /// <param name="date">Datum welches umgewandelt werden soll</param>
        /// <returns>Timestamp der in int umgewandelt wurde</returns>
        private int Date2TimeStamp(DateTime date)
        {
            // Example: one day after the epoch gives a difference of 86400 seconds, so the result
            // is 86400. Convert.ToInt32 rounds fractional seconds to the nearest integer. It
            // throws OverflowException for differences beyond Int32 range, about 68 years either
            // side of the epoch.
            DateTime origin = new DateTime(1970, 1, 1);
            TimeSpan diff = date - origin;
            return Convert.ToInt32(diff.TotalSeconds);
        }

        /// <summary>
        ///     Unix-Timestamp in DateTime umwandeln
        /// </summary>
        /// <param name="timestamp">Der Timestamp welcher umgewandelt werden soll</param>
        /// <returns>TimeStamp als DateTime konvertiert</returns>
        private DateTime TimeStamp2Date(int timestamp)
        {
            // The result has DateTimeKind.Unspecified. For example, 3600 gives one hour past
            // midnight on the epoch day, and negative values give times before it.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            dt = dt.AddSeconds(timestamp);
            return dt;
        }

        /// <summary>
        ///     Den vom Prozess beanspruchten RAM vote Worker Mengen anzeigen.
        /// </summary>
        public Int64 AppRamPrivate { get; set; }

        /// <summary>
        ///     Den vom Prozess beanspruchten RAM anzeigen.
        /// </summary>
        public Int64 AppRamWorkingSet { get; set; }

        /// <summary>
        ///     Anteil des Private Shareable Workspace am Ram 
        /// </summary>
        public Int64 AppRamWsPrivate { get; set; }

        /// <summary>
        ///     Anteil des shareable Workspace am RAM
        /// </summary>
        public Int64 AppRamWsShareable { get; set; }

        /// <summary>
        /// Anzahl der Threads des Prozesses
        /// </summary>
        public int AppThreads { get; set; }

        /// <summary>
        ///     Erstellung des Fehlerberichtes beendet
        /// </summary>
        public event RunWorkerCompletedEventHandler GenerateReportCompleted;

        /// <summary>
        ///     Fortschritt der Erstellung des Fehlerberichtes
        /// </summary>
        public event ProgressChangedEventHandler GenerateReportProgress;

        /// <summary>
        /// ProxyServer and ProxyPort are read only when ProxyAutoConfig is false. ProxyUser and
        /// ProxyPassword apply in both modes.
        /// </summary>
        public string ProxyServer { get; set; }
        public bool ProxyAutoConfig { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyPassword { get; set; }

        /// <summary>
        /// Null until GenerateReportAsync runs. SendReport checks it for null; GetFileInfos and
        /// GetDriveInfos do not, so they only work when called from the worker.
        /// </summary>
        private BackgroundWorker _generateWorker = null;

        #endregion

        #region Methods       

        /// <summary>
        /// SystemReport asynchron erstellen
        /// </summary>
        public void GenerateReportAsync()
        {
            // The progress form receives this report and is constructed before the worker starts,
            // so it exists before any progress event can be raised.
            frmSend progressForm = new frmSend(this);
            // Each call creates a new worker and replaces any earlier one. The collectors and
            // SendReport report progress through whichever worker is stored here.
            _generateWorker = new BackgroundWorker();
            // Attaches the handlers that GenerateReportCompleted holds at this moment, so callers
            // must subscribe before this call; later subscriptions never reach this worker.
            // Because it is attached first, it runs before GenerationCompleted.
            _generateWorker.RunWorkerCompleted += GenerateReportCompleted;
            _generateWorker.RunWorkerCompleted += GenerationCompleted;
            // The same snapshot rule applies to GenerateReportProgress. Every progress call in
            // this class passes 0 as the percentage, with a text label as UserState.
            _generateWorker.ProgressChanged += GenerateReportProgress;
            _generateWorker.DoWork += DoReportGeneration;
            _generateWorker.WorkerReportsProgress = true;
            // DoReportGeneration runs on a thread-pool thread. Progress and completion handlers
            // are raised through the synchronization context of the thread that calls
            // RunWorkerAsync.
            _generateWorker.RunWorkerAsync();

            // ShowDialog blocks this method until the progress form is closed, so
            // GenerateReportAsync returns only after that.
            progressForm.ShowDialog();
        }

        /// <summary>
        /// Nachdem der Worker fertig ist, Abschlussdialog anzeigen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GenerationCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Saving happens either because the save flag is set or because the user chose Yes
            // after a failed send, which DoReportGeneration signals with SaveReport. The
            // parameterless overload asks the user for a path.
            if (_saveReportAfterGeneration || (WorkerResponce)e.Result == WorkerResponce.SaveReport)
            {
                SaveReport();
            }
            if ((WorkerResponce)e.Result == WorkerResponce.ReportSaved)
            {
                MessageBox.Show(@"Bericht erfolgreich gespeichert", @"Bericht", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            if ((WorkerResponce)e.Result == WorkerResponce.SerializeDataFailed)
            {
                MessageBox.Show(Lang.msgSerializeFailed, Lang.headError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The worker starts with Ok, so the "übertragen" message is shown only for a send
            // run.
            if (_sendReportAfterGeneration && (WorkerResponce)e.Result == WorkerResponce.Ok)
            {
                MessageBox.Show(@"Bericht erfolgreich übertragen", @"Bericht", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }


        }
        /// <summary>
        /// System bericht starten (per GUI)
        /// </summary>
        public void SendInteractiveSystemReport()
        {
            // The dialog supplies the sender's mail, the comment and the save-or-send choice. Any
            // result other than OK does nothing.
            frmSystemInformation sysInfo = new frmSystemInformation();

            if (sysInfo.ShowDialog() == DialogResult.OK)
            {
                SenderMail = sysInfo.Mail;
                SenderComment = sysInfo.Message;
                // Each choice sets its own flag before generation starts, so the same
                // GenerateReportAsync run either saves or sends.
                if (sysInfo.Save)
                {
                    GenerateReportAndSaveAsync();
                }
                else
                {
                    GenerateReportAndSendAsync();
                }
            }
        }

        /// <summary>
        /// Systembericht generieren und en lokal auf der Festplatte speichern
        /// </summary>
        public void GenerateReportAndSaveAsync()
        {
            // The flag must be set before GenerateReportAsync, because GenerationCompleted reads
            // it when the worker finishes.
            _saveReportAfterGeneration = true;
            GenerateReportAsync();
        }

        /// <summary>
        /// SystemReport generieren und zu Ixvivel Support senden
        /// </summary>
        public void GenerateReportAndSendAsync()
        {
            // Set before the worker starts, because DoReportGeneration reads it on the worker
            // thread once collection is done.
            _sendReportAfterGeneration = true;
            GenerateReportAsync();
        }
        /// <summary>
        /// Erstellung des Problemberichtes
        /// </summary>
        private void DoReportGeneration(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // report will be sent
            e.Result = WorkerResponce.Ok;

            // Wenn noch nicht gesetzt: Einen Applikationsname holen.
            if (string.IsNullOrEmpty(AppName))
                AppName = Application.ProductName;

            // Wenn noch nicht gesetzt: Einen Produktversion holen.
            if (string.IsNullOrEmpty(AppProductVersion))
                AppProductVersion = Application.ProductVersion;

            // Wenn noch nicht gesetzt: Einen Applikationsversion holen.
            if (string.IsNullOrEmpty(AppVersion))
                AppVersion = Application.ProductVersion;

            // wenn noch nicht generiert den Bericht erstellen
            if (!_reportGenerated)
            {
                // Fehlerbericht erstellen
                try
                {
                    // Fehlerzeit holen
                    CrashTime = DateTime.Now;
                    // CrashTime is the moment collection starts, not when an exception occurred.
                    // Each step then posts a label with percentage 0, so listeners can show which
                    // step is running.
                    _generateWorker.ReportProgress(00, "Get Date");

                    // AppVerzeichnis holen
                    AppPath = Environment.CurrentDirectory;
                    // AppPath is the process's current directory, which can differ from the
                    // executable's folder. GetFileInfos below walks this same directory.
                    _generateWorker.ReportProgress(00, "Get App Directory");

                    // OS Version holen
                    OsVersion = OperatingSystemEx.GetOsVersionAndCaption();
                    _generateWorker.ReportProgress(00, "Get OS Version");

                    // OS Architektur holen
                    OsArchitecture = Is64Bit ? "x64" : "x86";
                    // Is64Bit checks the process pointer size, so a 32-bit process on 64-bit
                    // Windows reports x86.
                    _generateWorker.ReportProgress(00, "Get OS Architecture");

                    // Laufzeit des OS holen
                    OsUptime = GetUptime().TotalMinutes;
                    // Minutes as a double, so a 90-second uptime gives 1.5. The value is 0 when no
                    // boot time could be parsed.
                    _generateWorker.ReportProgress(00, "Get OS Uptime");

                    // Sprache holen
                    OsLanguage = CultureInfo.CurrentCulture.EnglishName;
                    _generateWorker.ReportProgress(00, "Get OS Language");

                    // CPU holen
                    Cpu = GetCpu();
                    _generateWorker.ReportProgress(00, "Get CPU");

                    // Applikationsplatform holen
                    ApplicationPlatform = OperatingSystemEx.GetPlatformString();
                    _generateWorker.ReportProgress(00, "Get App Platform");

                    // RAM holen
                    Ram = GetMemorySizeInMb();
                    _generateWorker.ReportProgress(00, "Get RAM Size");

                    // Freien RAM holen
                    RamFree = GetFreeMemoryInMb();
                    _generateWorker.ReportProgress(00, "Get Free RAM");

                    // alle verfügbaren Laufwerke holen
                    GetDriveInfos();

                    // alle verfügbaren Dateien holen
                    GetFileInfos(Environment.CurrentDirectory);

                    // RAM Infos für die Anwendung abfragen
                    Process p = Process.GetCurrentProcess();
                    // Byte counts become KB by integer division; for example, 157,286,400 bytes
                    // become 153,600 KB.
                    AppRamPrivate = p.PrivateMemorySize64 / 1024;
                    AppRamWorkingSet = p.WorkingSet64 / 1024;
                    AppRamWsPrivate = p.PrivateMemorySize64 / 1024;
                    // Working set minus private bytes, each in KB and cast to int. For example, a
                    // 204,800 KB working set and 153,600 KB private give 51,200. The result is
                    // negative when private memory exceeds the working set.
                    AppRamWsShareable = (int)(p.WorkingSet64 / 1024) - (int)(p.PrivateMemorySize64 / 1024);
                    AppThreads = p.Threads.Count;

                    // Informationen gesammelt
                    _generateWorker.ReportProgress(00, "Data collection complete");
                    // Marked done only here, after every step, so a failure in any step makes the
                    // next run on this instance collect again.
                    _reportGenerated = true;
                }
                catch (Exception ex)
                {
                    // Any exception in a step (WMI query, file access in GetFileInfos, drive
                    // query) ends collection here. The message box appears from the worker thread,
                    // and properties filled before the failure stay set.
                    MessageBox.Show(string.Format("{0}\n{1}", Lang.msgErrorCreateReport, ex.Message),
                         Lang.headError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Result = WorkerResponce.CreateReportFailed;
                    _reportGenerated = false;
                }
            }

            // When the send flag is set, this step runs whether or not collection succeeded, and
            // its outcome replaces the result set above.
            if (_sendReportAfterGeneration)
            {

                string errorMsg = string.Empty;
                // SendReport fills errorMsg only when it catches an exception. A non-OK status or
                // an upload reply other than "MailOk" returns false with the message still empty.
                if (!SendReport(ref errorMsg))
                {
                    //Abbruch wenn auf Save geklickt wird
                    if (MessageBox.Show(string.Format("{0}:\n{1}\n\n{2}", Lang.msgErrorSendReport, errorMsg, Lang.msgErrorSendQuestion),
                                Lang.headError, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        // Yes means the user wants to save instead. Returning SaveReport makes
                        // GenerationCompleted open the save dialog on the starting thread.
                        e.Result = WorkerResponce.SaveReport;
                        return;
                    }

                    // After No the report is neither sent nor saved. GenerationCompleted shows no
                    // message for SendReportFailed unless the save flag is set.
                    e.Result = WorkerResponce.SendReportFailed;
                    return;
                }

                // Ok is what makes GenerationCompleted show the transmission message for a send
                // run.
                e.Result = WorkerResponce.Ok;
            }
        }

        /// <summary>
        ///     Report generieren und an Server senden
        /// </summary>
        /// <returns></returns>
        public bool SendReport(ref string errorMessage)
        {
            // The HTML is built from the current property values, so SendReport can also be called
            // directly after filling them. The progress call below is skipped when no worker
            // exists.
            string reportHtml = GenerateHtml();
            HttpStatusCode? status = null;

            if (_generateWorker != null)
                _generateWorker.ReportProgress(00, "Sending...");

            // For example, AppName "Tool" gives the subject "Ixvivel - Report [Tool]".
            string mailSub = $"Ixvivel - Report [{AppName}]";

            try
            {
                // kein Anhang
                if (Attachments == null || Attachments.Length == 0)
                {
                    // The order matters: & is replaced before the Base64 conversion. The Base64
                    // characters +, / and = are then percent-encoded so the receiver's form
                    // decoding returns them unchanged; an unescaped + would decode as a space. For
                    // example, "ab+/=" becomes "ab%2B%2F%3D".
                    reportHtml = UrlEscape(reportHtml);
                    reportHtml = ConvertEx.StringToBase64(reportHtml);

                    reportHtml = reportHtml.Replace("+", "%2B");
                    reportHtml = reportHtml.Replace("/", "%2F");
                    reportHtml = reportHtml.Replace("=", "%3D");

                    // The other fields are Base64 text, percent-encoded by Uri.EscapeDataString.
                    string param = $"mailto={Uri.EscapeDataString(ConvertEx.StringToBase64(Static.strFeedbackMailto))}&mailfrom={Uri.EscapeDataString(ConvertEx.StringToBase64(Static.strSystemReportSendFrom))}&subject={Uri.EscapeDataString(ConvertEx.StringToBase64(mailSub))}&message={reportHtml}";
                    // On this branch the whole report travels in message, and the sender is the
                    // fixed Static.strSystemReportSendFrom address. The attachments argument
                    // passed here is null or empty.
                    status = HttpPost(Static.strSendMailLink, param, Attachments);
                }
                else
                {
                    // create tmp path
                    string tempPath = Path.Combine(Environment.GetEnvironmentVariable("TEMP"), "Ixvivel");
                    // A new GUID folder under %TEMP%\Ixvivel for each send keeps repeated sends
                    // from sharing one Report.zip. A missing TEMP variable makes Path.Combine
                    // throw, and the catch below returns that error.
                    tempPath = Path.Combine(tempPath, Guid.NewGuid().ToString());

                    if (!Directory.Exists(tempPath))
                        Directory.CreateDirectory(tempPath);

                    // SaveReport packs Report.html and every attachment into this zip. Its return
                    // value is not checked, so if it failed, File.Open throws and the catch below
                    // reports that error.
                    string zipFile = Path.Combine(tempPath, "Report.zip");

                    // save temp file
                    SaveReport(zipFile);

                    // send as zip file with attachment
                    using (FileStream fstr = System.IO.File.Open(zipFile, FileMode.Open))
                    {
                        // Uploaded as the multipart form part "file". The stream belongs to the
                        // using block and stays open until Upload.UploadFiles returns.
                        UploadFile[] upFiles = new[]
                        {
                            new UploadFile
                            {
                                Name = "file",
                                Filename = "Report.zip",
                                ContentType = "binary/octet-stream",
                                Stream = fstr
                            }
                        };

                        // coding
                        System.Collections.Specialized.NameValueCollection reqparams = new System.Collections.Specialized.NameValueCollection
                        {
                            {"mailto", ConvertEx.StringToBase64(Static.strFeedbackMailto)},
                            {"mailfrom", ConvertEx.StringToBase64(SenderMail)},
                            {"subject", ConvertEx.StringToBase64(mailSub)},
                            {"message", ConvertEx.StringToBase64(SenderComment)}
                        };

                        // On this branch mailfrom is the sender's own mail and message is the
                        // sender's comment. The HTML report reaches the server only inside the
                        // zip.
                        byte[] responseArray = Upload.UploadFiles(Static.strSendMailLink, upFiles, reqparams);

                        // send report
                        if (Encoding.UTF8.GetString(responseArray, 0, responseArray.Length).Equals("MailOk"))
                            return true;

                        // Success requires the reply body, decoded as UTF-8, to equal "MailOk"
                        // exactly. Any other text, including added whitespace, counts as failure.
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Network errors, file errors and the WebException that HttpWebRequest raises for
                // error status codes all end here, with their message passed back to the caller.
                errorMessage = ex.Message;
                return false;
            }

            // Reached only from the form-POST branch. A null status means the response was not an
            // HttpWebResponse.
            if (status == null)
                return false;

            if (status != HttpStatusCode.OK)
                return false;

            return (status == HttpStatusCode.OK ? true : false);
        }

        /// <summary>
        ///     Report generieren
        /// </summary>
        /// <returns></returns>
        public string GenerateHtml()
        {
            // Builds the page in one pass, in this order: head and styles, optional exception
            // section, application table, system table, one row per Files entry, one row per
            // Drives entry, then the sender's mail and comment. AppendFormat uses the current
            // culture, so decimal values such as Ram or OsUptime follow local separators.
            StringBuilder body = new StringBuilder();

            // body
            body.Append(@"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Strict//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd""><html xmlns=""http://www.w3.org/1999/xhtml"" xml:lang=""de"" lang=""de"">");

            // css
            body.Append(@"<head><meta charset=""utf-8"" /><style type=""text/css"">body, p, h1,h2,h3,h4, table { font-family: Verdana, Arial, Helvetica, sans-serif; } ");
            body.Append(@"body, p, table { font-size: 8pt } h1 { font-size: 12pt } h2 { font-size: 11pt; text-align:center; } h3 { font-size: 10pt; margin-bottom:5px; } h4 { font-size: 9pt; font-weight:bold; } ");
            body.Append(@"p  { margin-top:0; margin-bottom:0; } ul { margin-top:0; margin-bottom:0; } ol { margin-top:0; margin-bottom:0; } table { empty-cells:show; } ");
            body.Append(@"table { border-top:1px solid black; border-bottom:1px solid black; border-right:1px solid black; border-left:1px solid black; } table { border-collapse:collapse; } ");
            body.Append(@"td { vertical-align:top; } td { border-top:1px solid black; border-bottom:1px solid black; border-right:1px solid black; border-left:1px solid black; }");
            body.Append(@"th { vertical-align:top; background-color:#F0F0F0; text-align:left; } th { border-top:1px solid black; border-bottom:1px solid black; border-right:1px solid black; border-left:1px solid black; } </style>");

            // A null or empty ExceptionMsg selects the system-report title. Otherwise the
            // error-report title is used, and the exception, target site, stack trace and crash
            // time are added. ExceptionMsg is normally filled by the CrashException setter.
            if (string.IsNullOrEmpty(ExceptionMsg))
            {
                body.AppendFormat(@"<title>{0} - System Bericht</title></head><body>", AppName);
                body.AppendFormat("<h2><b> {0} - System Bericht</b></h2> <hr/>Ixvivel Software<hr/>", AppName);
            }
            else
            {
                body.AppendFormat(@"<title>{0} - Fehlerbericht</title></head><body>", AppName);
                body.AppendFormat(@"<h2><b> {0} - Fehlerbericht</b></h2> <hr/>Ixvivel Software<hr/>", AppName);

                body.AppendFormat(@"<h3>Exception Message</h3> <br/>{0}<hr/>", ExceptionMsg);
                // fehlerbericht
                body.AppendFormat(@"<h3>Fehlermeldung</h3><table border=""1""><th>Exception</th><td>{0}</td></tr>" +
                                   @"<th>Target-Site</th><td>{1}</td></tr>", ExceptionMsg, TargetSite);
                body.AppendFormat(@"<th>Stack-Trace</th><td>{0}</td></tr>" +
                                   @"<th>Fehlerzeitpunkt</th><td>{1}</td></tr></table>", StackTrace, CrashTime);
            }

            // application infos
            body.AppendFormat(@"<h3>Anwendungsinformationen</h3><table border=""1""><th>Version</th><td>{0}</td></tr>" +
                               @"<th>Dateiversion</th><td>{1}</td></tr>", AppProductVersion, AppVersion);
            body.AppendFormat(@"<th>Anwendungspfad</th><td>{0}</td></tr>", AppPath);
            body.AppendFormat(@"<th>Threads</th><td>{0}</td></tr>", AppThreads);
            body.AppendFormat(@"<th>RAM Private</th><td>{0} KB</td></tr>", AppRamPrivate);
            body.AppendFormat(@"<th>RAM Working Set</th><td>{0} KB</td></tr>", AppRamWorkingSet);
            body.AppendFormat(@"<th>RAM Private Shareable</th><td>{0} KB</td></tr>", AppRamWsPrivate);
            body.AppendFormat(@"<th>RAM Working Set Shareable</th><td>{0} KB</td></tr>", AppRamWsShareable);
            body.AppendFormat(@"<th>Platform</th><td>{0}</td></tr>", ApplicationPlatform);

            body.Append("</table>");

            // system infos
            body.AppendFormat(@"<h3>Systeminformationen</h3><table border=""1""><tr><th>Laufzeit</th><td>{0}</tr>" +
                               @"<tr><th>Betriebssystem</th><td>{1}</td></tr>", OsUptime, OsVersion);
            body.AppendFormat(@"<th>Sprache</th><td>{0}</td></tr><th>Architektur</th><td>{1}</td></tr>", OsLanguage, OsArchitecture);
            body.AppendFormat(@"<th>CPU</th><td>{0}</td></tr><th>Arbeitsspeicher</th><td>{1} MB</td></tr>" +
                               @"<th>Freier Arbeitsspeicher</th><td>{2} MB</td></tr></table>", Cpu, Ram, RamFree);

            // Dateien
            body.AppendFormat(@"<hr><h3>Dateiinformationen</h3><table border=""1""><tr><th>Dateiname</th>" +
                               @"<th>Dateiversion</th><th>Produktversion</th>" +
                               @"<th>Dateidatum</th></tr>");

            // Dateiinfo
            foreach (ReportFileInfo file in Files)
                body.AppendFormat(@"<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td></tr>",
                                   file.Name, file.Version, file.ProductVersion, file.Date);

            body.Append("</table>");

            // Laufwerke
            body.AppendFormat(@"<hr><h3>Laufwerke</h3><table border=""1""><tr><th>Laufwerk</th>" +
                               @"<th>Typ</th><th>Kapazität</th>" +
                               @"<th>Freier Speicher</th>" +
                               @"<th>Dateisystem</th></tr>");

            // Laufwerksinfo
            foreach (ReportDriveInfo drive in Drives)
                body.AppendFormat(@"<tr><td>{0}</td><td>{1}</td><td>{2} MB</td><td>{3} MB</td><td>{4}</td></tr>",
                                   drive.Name, drive.DriveType, drive.Size, drive.Free, drive.Filesystem);

            body.Append("</table>");

            // Sonstiges
            body.Append(@"<br><hr><br><h3>Sonstiges</h3>");
            // SenderMail and SenderComment come from the interactive dialog or from the caller.
            // Null values print as empty text.
            body.AppendFormat("E-Mail des Senders: {0} <br>", SenderMail);
            body.AppendFormat("Bemerkung: {0}", SenderComment);

            body.Append("</table></body></html>");

            return body.ToString();
        }

        /// <summary>
        ///     Bericht speichern
        /// </summary>
        public bool SaveReport()
        {
            try
            {
                // The filter follows the output format of SaveReport(string): a single file when
                // there are no attachments, a zip otherwise. Cancelling the dialog returns false
                // without a message.
                SaveFileDialog dlg = new SaveFileDialog();
 
                // kein Anhang
                if (Attachments == null || Attachments.Length == 0)
                    dlg.Filter = Lang.filterFileXml;
                else
                    dlg.Filter = "ZIP Dateien (*.zip)|*.zip";

                if (dlg.ShowDialog() == DialogResult.OK)
                    return SaveReport(dlg.FileName);
            }
            catch (Exception ex)
            {
                // Only errors from the dialog itself surface here. SaveReport(string) shows its
                // own write errors and returns false rather than throwing.
                MessageBox.Show(string.Format("{0}\n{1}", Lang.msgErrorSaveReport, ex.Message), Lang.headError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        /// <summary>
        ///     Bericht speichern
        /// </summary>
        /// <param name="savePath"></param>
        public bool SaveReport(string savePath)
        {
            // Without attachments the HTML is written straight to savePath, replacing any existing
            // file. With attachments, savePath becomes a zip archive.
            try
            {
                // kein Anhang
                if (Attachments == null || Attachments.Length == 0)
                    File.WriteAllText(savePath, GenerateHtml());
                else
                {
                    // The HTML is written as "Report.html" into a new temporary folder, so no
                    // file in the target's folder is touched.
                    string htmlDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                    Directory.CreateDirectory(htmlDir);
                    string htmlPath = Path.Combine(htmlDir, "Report.html");

                    File.WriteAllText(htmlPath, GenerateHtml());
                    // Each AddFileToZip call reopens the package with OpenOrCreate, so an existing
                    // zip at savePath is extended rather than replaced. Attachments are added
                    // after Report.html, and one whose file name matches an earlier entry replaces
                    // that entry.
                    AddFileToZip(savePath, htmlPath);

                    foreach (string file in Attachments)
                        AddFileToZip(savePath, file);

                    // The temporary HTML file and its folder are removed only on this success
                    // path. Directory.Delete needs the folder to be empty, which holds once
                    // Report.html is gone.
                    File.Delete(htmlPath);
                    Directory.Delete(htmlDir);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as a bad path, a package error or a missing attachment, shows
                // a message and returns false, so callers get a bool rather than an exception.
                MessageBox.Show(string.Format("{0}\n{1}", Lang.msgErrorSaveReport, ex.Message), Lang.headError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }
        /// <summary>
        ///     Einen String zum versenden escapen
        /// </summary>
        /// <param name="input">String welcher escaped werden soll</param>
        private string UrlEscape(string input)
        {
            // Only & changes; for example, "a&b" becomes "a%26b". Every other character, including
            // % itself, stays as it is.
            input = input.Replace("&", "%26");
            return input;
        }

        /// <summary>
        ///     Daten an einen Server senden
        /// </summary>
        /// <param name="uri">Die URL an welche gesendet werden soll</param>
        /// <param name="parameters">Die Parameter im Post</param>
        /// <param name="files">Anhang</param>
        private HttpStatusCode? HttpPost(string uri, string parameters, string[] files = null)
        {
            // Sends parameters as an application/x-www-form-urlencoded body and returns the HTTP
            // status of the response.
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = "POST";
            request.KeepAlive = true;
            // Starts with the system default proxy. When ProxyAutoConfig is false, it is replaced
            // by a proxy built from ProxyServer and ProxyPort.
            request.Proxy = WebRequest.DefaultWebProxy;
            if (ProxyAutoConfig)
            {
                request.Proxy = WebRequest.DefaultWebProxy;
                request.PreAuthenticate = true;
            }
            else
            {
                request.Proxy = new WebProxy(ProxyServer, ProxyPort);
            }

            // An empty ProxyUser selects the process's default credentials. Otherwise ProxyUser
            // and ProxyPassword go to whichever proxy was chosen above.
            if (string.IsNullOrEmpty(ProxyUser))
            {
                request.Proxy.Credentials = CredentialCache.DefaultCredentials;
            }
            else
            {
                request.Proxy.Credentials = new NetworkCredential(ProxyUser, ProxyPassword);
            }
            request.ContentType = "application/x-www-form-urlencoded";

            // Every value in the body is Base64 text plus percent escapes, so its ASCII bytes
            // match its characters one to one.
            byte[] byteArray = Encoding.ASCII.GetBytes(parameters);
            Stream newStream = null;
            try
            {
                // ContentLength must be set before GetRequestStream, because obtaining the stream
                // starts sending the request headers.
                request.ContentLength = byteArray.Length;
                newStream = request.GetRequestStream();
                newStream.Write(byteArray, 0, byteArray.Length);            
            }
            finally
            {
                // The request stream is closed even when Write throws. Closing it completes the
                // body before GetResponse is called.
                if (newStream != null)
                    newStream.Close();
            }

            // GetResponse throws WebException for error status codes, so a status returned here
            // normally indicates success. SendReport still checks it for OK.
            var resp = request.GetResponse() as HttpWebResponse;
            if (resp == null)
                return null;

            return resp.StatusCode;
        }

        /// <summary>
        /// Datei zu einem Zip hinzufügen
        /// </summary>
        /// <param name="zipFilename">Das Zip</param>
        /// <param name="fileToAdd">Die hinzuzufügende Datei</param>
        private static void AddFileToZip(string zipFilename, string fileToAdd)
        {
            // The package is opened for each call and disposed at the end of the block. Disposing
            // writes the zip, including the package's own content-types entry, before the next
            // file is added.
            using (Package package = Package.Open(zipFilename, FileMode.OpenOrCreate))
            {
                // The part name comes from the file name alone, so folder paths are dropped and
                // two files with the same name collide. The existing part is deleted first because
                // CreatePart throws for a name that already exists.
                Uri uri = PackUriHelper.CreatePartUri(new Uri(".\\" + Path.GetFileName(fileToAdd), UriKind.Relative));
                if (package.PartExists(uri))
                {
                    package.DeletePart(uri);
                }

                // Every part gets an empty content type and normal compression.
                PackagePart part = package.CreatePart(uri, "", CompressionOption.Normal);
                using (FileStream fileStream = new FileStream(fileToAdd, FileMode.Open, FileAccess.Read))
                {
                    using (Stream dest = part.GetStream())
                    {
                        CopyStream(fileStream, dest);
                    }
                }
            }
        }

        /// <summary>
        /// Stream verschieben
        /// </summary>
        private static void CopyStream(FileStream inputStream, Stream outputStream)
        {
            // The buffer is the smaller of the file length and BUFFER_SIZE. A 10,000-byte file
            // uses a 4,096-byte buffer and reads 4,096, 4,096 and 1,808 bytes before Read returns
            // 0. An empty file gets a zero-length buffer, and the loop ends at once.
            long bufferSize = inputStream.Length < BUFFER_SIZE ? inputStream.Length : BUFFER_SIZE;
            byte[] buffer = new byte[bufferSize];
            int bytesRead = 0;
            long bytesWritten = 0;

            // Only the bytesRead bytes are written, so the short last chunk is copied exactly.
            while ((bytesRead = inputStream.Read(buffer, 0, buffer.Length)) != 0)
            {
                outputStream.Write(buffer, 0, bytesRead);
                bytesWritten += bufferSize;
            }
        }

        /// <summary>
        /// Informationen zu allen Dateien in allen Ordnern sammeln
        /// </summary>
        /// <param name="path">Wurzelverzeichnis der AppPfad</param>
        private void GetFileInfos(string path)
        {
            // Walks depth-first: the folder's own files first, then each subfolder recursively,
            // appending to Files. Any exception, such as a denied folder, propagates to
            // DoReportGeneration and stops the whole collection.
            var di = new DirectoryInfo(path);

            foreach (FileInfo fi in di.GetFiles())
            {
                // Files without version resources yield null version strings, so their table cells
                // stay empty.
                FileVersionInfo version = FileVersionInfo.GetVersionInfo(fi.FullName);

                // The Date column shows the file's creation time.
                ReportFileInfo f = new ReportFileInfo()
                {
                    Date = fi.CreationTime,
                    Name = fi.Name,
                    Version = version.FileVersion,
                    ProductVersion = version.ProductVersion,
                    FullPath = fi.FullName
                };

                Files.Add(f);
                // Posts one progress message per file, so large folder trees produce many progress
                // events.
                _generateWorker.ReportProgress(00, String.Format("FileInfo added -> {0}", f.Name));
            }

            if (di.GetDirectories().Length > 0)
                foreach (var dir in di.GetDirectories())
                    GetFileInfos(dir.FullName);
        }

        /// <summary>
        /// Informationen zu allen Laufwerken
        /// </summary>
        private void GetDriveInfos()
        {
            // alle Laufwerke holen
            DriveInfo[] allDrives = DriveInfo.GetDrives();

            // Laufwerksinfos holen
            foreach (DriveInfo d in allDrives)
            {
                // Drives that are not ready, such as an empty removable drive, are skipped,
                // because reading their size or format would throw.
                if (!d.IsReady)
                    continue;

                // Sizes are truncated to whole MB; for example, 500,107,862,016 bytes give
                // 476,940.
                ReportDriveInfo drive = new ReportDriveInfo()
                {
                    Size = d.TotalSize / (1024 * 1024),
                    Name = d.Name,
                    Filesystem = d.DriveFormat,
                    Free = d.TotalFreeSpace / (1024 * 1024),
                    DriveType = d.DriveType.ToString()
                };

                Drives.Add(drive);
                _generateWorker.ReportProgress(00, String.Format("Drive added -> {0}", drive.Name));
            }
        }

        /// <summary>
        /// Prozessorname ermitteln
        /// </summary>
        private static string GetCpu()
        {
            // Only the first Win32_Processor instance is used, so a multi-socket machine reports a
            // single name. "not found!" is returned when the query yields no instance.
            var search = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Processor");
            foreach (ManagementBaseObject info in search.Get())
            {
                return info["Name"].ToString();
            }
            return "not found!";
        }

        /// <summary>
        /// Ermittlung des RAM in MB
        /// </summary>
        private static double GetMemorySizeInMb()
        {
            // TotalPhysicalMemory in bytes is divided as a double; for example, 17,179,869,184
            // gives 16,384. Returns 0 when the query yields no instance.
            var search = new ManagementObjectSearcher("Select * From Win32_ComputerSystem");
            foreach (ManagementBaseObject info in search.Get())
            {
                return (Convert.ToDouble(info["TotalPhysicalMemory"]) / (1024 * 1024));
            }
            return 0;
        }

        /// <summary>
        /// Freier RAM
        /// </summary>
        /// <returns></returns>
        private static double GetFreeMemoryInMb()
        {
            ComputerInfo info = new ComputerInfo();
            // AvailablePhysicalMemory is an unsigned byte count divided with integer division, so
            // the value is whole MB before it becomes a double. For example, 3,222,000,000 bytes
            // give 3,072.
            return info.AvailablePhysicalMemory / 1024 / 1024;
        }

        /// <summary>
        /// Wie lange ist der Hostrechner online
        /// </summary>
        /// <returns></returns>
        private TimeSpan GetUptime()
        {
            // Stays zero when no instance yields a parsable boot time; with several instances, the
            // last parsable one wins. The boot time and DateTime.Now are both local wall-clock
            // values, because ParseCimDateTime drops the UTC offset.
            TimeSpan uptime = new TimeSpan();

            ManagementClass mgmt = new ManagementClass("Win32_OperatingSystem");
            foreach (ManagementObject objMgmt in mgmt.GetInstances())
            {
                DateTime started = ParseCimDateTime(objMgmt["LastBootUpTime"].ToString());
                if (started != DateTime.MinValue)
                    uptime = DateTime.Now - started;
            }

            return uptime;
        }

        /// <summary>
        /// Umwandlung des WMI-Datetime in einen DateTime
        /// </summary>
        private DateTime ParseCimDateTime(string wmiDate)
        {
            // DateTime.MinValue is the failure marker that GetUptime skips.
            DateTime res = DateTime.MinValue;
            if (wmiDate != null && wmiDate.IndexOf('.') != -1)
            {
                // Keeps everything up to three digits after the dot. A CIM value laid out as
                // yyyyMMddHHmmss.ffffff plus an offset becomes 18 characters: 14 digits, the dot
                // and three fraction digits read as milliseconds. Any other length returns
                // MinValue, and non-digit characters make Convert.ToInt32 throw.
                string dt = wmiDate.Substring(0, wmiDate.IndexOf('.') + 4);

                if (dt.Length == 18)
                {
                    int year = Convert.ToInt32(dt.Substring(0, 4));
                    int month = Convert.ToInt32(dt.Substring(4, 2));
                    int day = Convert.ToInt32(dt.Substring(6, 2));
                    int hour = Convert.ToInt32(dt.Substring(8, 2));
                    int minute = Convert.ToInt32(dt.Substring(10, 2));
                    int second = Convert.ToInt32(dt.Substring(12, 2));
                    int milliSecond = Convert.ToInt32(dt.Substring(15, 3));

                    res = new DateTime(year, month, day, hour, minute, second, milliSecond);
                }
            }

            return res;
        }

        /// <summary>
        /// Ist die Anwendung als 32 oder 64 Bit compiled
        /// </summary>
        private static bool Is64Bit => (IntPtr.Size == 8);

        #endregion

        #region Constants

        /// <summary>
        ///     Buffer for reading files
        /// </summary>
        private const long BUFFER_SIZE = 1024 * 4;

        #endregion        
    }
}
