/*
 * Runs the program as a single instance: a named mutex decides whether this process is the first.
 * The first instance hosts a named-pipe WCF service on Program, applies its own command line
 * through HandleArgs and then runs the main form until it closes. Any later instance sends its
 * arguments over the pipe to PassArgs in the first instance and then exits, so the running window
 * handles them. Splash, settings, logging and UI language are set up before the mutex check, so
 * every instance does that work. HandleArgs reads only the first argument and shares the
 * connection list with ConnectionManager through _argConnections.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Forms;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;
using NLog;
using System.Runtime.InteropServices;

namespace Ixvivel.RdpManager
{
    /// <summary>
    /// With InstanceContextMode.Single, WCF uses one Program object for every incoming PassArgs
    /// call.
    /// </summary>
    [SuppressMessage("ReSharper", "PartialTypeWithSinglePart")]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    class Program : IArgsReceiver
    {
        /// <summary>
        /// Null until Main fetches the logger after controller initialisation, which is why
        /// OnThreadException uses a null-conditional call.
        /// </summary>
        private static NLog.Logger _log;
        /// <summary>
        /// Semicolon-separated connection ids built by HandleArgs from the first argument.
        /// </summary>
        private static string _argConnections = string.Empty;
        /// <summary>
        /// Set only in the first instance when the message loop starts; PassArgs skips bringing the
        /// window forward while it is null.
        /// </summary>
        private static frmMain _frmMain;
        /// <summary>
        /// Built from the mutex name, so the hosting and the forwarding instance compute the same
        /// address without sharing anything else.
        /// </summary>
        private static string PipeName = $"net.pipe://localhost/{ApplicationController.MutexString}";
        /// <summary>
        /// The host and the client proxy must use the same binding; both take this one.
        /// </summary>
        private static readonly NetNamedPipeBinding Binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport);

        [DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();


        [STAThread]
        static void Main(string[] args)
        {
            Application.ThreadException += OnThreadException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Splashscreen anzeigen
            ApplicationController.ShowSplash();

            // Initializing
            ApplicationController.UpdateSplash("Anwendung initialisieren");
            ApplicationController.Initialize();

            // Starting Log
            ApplicationController.UpdateSplash("Logging starten");
            var ac = ApplicationController.AppCtrl;
            _log = LogManager.GetCurrentClassLogger();

            // SetProcessDPIAware only supported on Vista and up
            if (Environment.OSVersion.Version.Major >= 6)
            {
                if (ac.DPIAware)
                {
                    // Applied only when the stored setting asks for it, and only on Windows major
                    // version 6 or later.
                    SetProcessDPIAware();
                }
            }


            // Setting Language
            ApplicationController.UpdateSplash("Sprache festlegen");
            SetLanguage(ac.Language);

            //RdpManager-Instanz sperren?
            ApplicationController.AppCtrl.LockApplication(false);

            bool createNew;
            // createNew is true only for the process that created the named mutex. The using block
            // keeps it alive until the GUI ends, so later starts see it and forward instead.
            using (new Mutex(false, ApplicationController.MutexString, out createNew))
            {
                // Starting service
                ApplicationController.UpdateSplash("Service initialisieren");
                if (createNew)
                {
                    var sh = new ServiceHost(typeof(Program));
                    sh.AddServiceEndpoint(typeof(IArgsReceiver), Binding, PipeName);
                    // The endpoint is open before HandleArgs and the message loop, so arguments
                    // from later starts can be received for the whole lifetime of the GUI.
                    sh.Open();

                    ApplicationController.UpdateSplash("Startparameter verarbeiten");
                    HandleArgs(args);

                    // Starting GUI
                    Application.Run(_frmMain = new frmMain());
                    // Reached after the main form closes, so forwarded calls are accepted until
                    // then.
                    sh.Close();
                }
                else
                {
                    try
                    {
                        var proxy = ChannelFactory<IArgsReceiver>.CreateChannel(Binding, new EndpointAddress(PipeName));

                        using (proxy as IDisposable)
                        {
                            // Disposing the channel through IDisposable closes the proxy once the
                            // arguments are delivered.
                            proxy.PassArgs(args);
                        }
                    }
                    catch (Exception ex)
                    {
                        _log.Fatal(ex, "Proxy Parametercall failed");
                        // Any failure to reach the running instance is logged as fatal and shown
                        // to the user; this process then exits without opening its own window.
                        MessageBoxEx.Show(
                            MainLng.msgBoxMutexStartFailedBody,
                            MainLng.msgBoxRdpManagerTitle,
                            ex.Message,
                            MessageBoxButtons.OK, MessageBoxExIcon.TaskMsgError);
                    }
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Sets the currently used gui language based ose provided language
        /// </summary> 
        /// <param name="lang">Language settings as string</param>
        private static void SetLanguage(string lang)
        {
            // Null or empty keeps the current UI culture unchanged.
            if (string.IsNullOrEmpty(lang))
                return;

            CultureInfo ci;
            try
            {
                //Set Language
                ci = new CultureInfo(lang);
            }
            catch (Exception ex)
            {
                // An unknown name such as "xx-invalid" makes the constructor throw; the error is
                // logged and German is used instead.
                _log.Error(ex, "Parse Language failed!");

                // will be set fallback to de-DE
                ci = new CultureInfo("de-De");
            }
            SetLanguage(ci);
        }

        /// <summary>
        /// Sets the currently used gui language based ose provided language
        /// </summary> 
        /// <param name="lng"></param>
        private static void SetLanguage(CultureInfo lng)
        {
            if (lng == null)
                return;

            try
            {
                // Only the UI culture of the calling thread changes, which drives resource lookup
                // for the localised texts.
                Thread.CurrentThread.CurrentUICulture = lng;
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Change Language failed!");

                // will be set fallback to de-DE
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-De");
            }
        }

        // ReSharper disable once ParameterHidesMember
        private static void HandleArgs(string[] args)
        {
            if (args.Length == 0)
                return;

            if (args.Length != 0)
            {
                // Each call starts with an empty list, so ids of an earlier hand-off are not
                // started again.
                _argConnections = string.Empty;

                // A "/c:" switch lists ids separated by "|"; for example "/c:id1|id2" becomes
                // "id1;id2".
                if (args[0].StartsWith("/c:"))
                    _argConnections = args[0].Replace("/c:", "").Replace("|", ";");

                // Otherwise the argument may name a file with one id per line; lines "a" and "b"
                // produce "a;b;" with a trailing separator.
                if (File.Exists(args[0]))
                {
                    var reader = new StreamReader(args[0]);
                    while (reader.Peek() != -1)
                    {
                        _argConnections += $"{reader.ReadLine()};";
                    }
                    reader.Close();
                }
                // Both forms start their connections in the running program; before the main
                // window has its dock target this returns at once, and the first show starts
                // StartupConnections instead. Other switches store an empty list.
                ConnectionManager.Instance.StartConnectionById(_argConnections);
                ConnectionManager.Instance.StartupConnections = _argConnections;

                if (args[0].StartsWith("/ShowNewConnectionDialog"))
                    GuiManager.MainInstance.ShowNewConnectionDialog(new Guid(Consts.IdTreeRoot));

                if (args[0].StartsWith("/ShowNewFolderDialog"))
                    GuiManager.MainInstance.ShowNewFolderDialog(new Guid(Consts.IdTreeRoot));

                if (args[0].StartsWith("/ShowGroupSettings"))
                    GuiManager.MainInstance.ShowGroupSettingsDialog();

                if (args[0].StartsWith("/ShowGroupCredentials"))
                    GuiManager.MainInstance.ShowGroupCredentialsDialog();

                if (args[0].StartsWith("/LockApplication"))
                    ApplicationController.AppCtrl.LockApplication(true);

                // The process ends only if ResetGui reports success; Environment.Exit stops it at
                // once, even when reached through a forwarded call.
                if (args[0].StartsWith("/resetgui") && ApplicationController.ResetGui())
                {
                    Application.Exit();
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// Entry point for arguments forwarded by a later start. If the main form exists it is
        /// maximised and brought to the foreground before the arguments are handled like a normal
        /// start.
        /// </summary>
        public void PassArgs(string[] args)
        {
            if (_frmMain != null)
            {
                _frmMain.WindowState = FormWindowState.Maximized;
                Common.SystemEx.OperatingSystemEx.SetForeground(_frmMain.Handle);
            }
            HandleArgs(args);
        }

        /// <summary>
        /// Unhandled exceptions on the UI thread are logged when the logger exists, shown in the
        /// exception form, and then the application exits.
        /// </summary>
        private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            _log?.Fatal(e.Exception, "OnThreadException");
            ApplicationController.AppCtrl.ShowExceptionForm(e.Exception);
            Application.Exit();
        }
    }
}
