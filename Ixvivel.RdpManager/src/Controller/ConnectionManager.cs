/*
 * Turns connection actions into protocol views docked in a DockPanel, tracks which views are open,
 * and runs the side work around them. StartAction is the hub. It first lets CheckInternalAction
 * handle tree and tool actions. Otherwise it reuses a running view or configures one from Views,
 * fills in credentials, settings and tab text, and hands the action to the view. Each view's state
 * events come back through OnConnectionStateChanged, which prunes CurrentConnections, starts
 * after-apps and notifies subscribers. Two WinForms timers drive reconnects and tab swapping, and
 * remote session and process commands run through a helper executable whose output lines are split
 * on '|'.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Security;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Ixvivel.Common;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.NetEx;
using Ixvivel.Common.Settings;
using SettingsBase = Ixvivel.Common.Settings.SettingsBase;
using Ixvivel.RdpManager.Forms;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;
using Ixvivel.RdpManager.Tabs;
using NLog;
using WeifenLuo.WinFormsUI.Docking;
using Control = System.Windows.Forms.Control;
using Timer = System.Windows.Forms.Timer;

namespace Ixvivel.RdpManager.Controller
{
    public sealed class ConnectionManager : IConnectionManager
    {
        /// <summary>
        /// Assigned only by the Instance getter, and only after the constructor has returned, so
        /// the constructor and the GetViews call inside it must not use it. Every other member
        /// relies on Instance having been read at least once.
        /// </summary>
        private static ApplicationController _appCtrl;

        /// <summary>
        /// Created on the first read of Instance and then returned on every later read.
        /// </summary>
        private static ConnectionManager _instance;

        /// <summary>
        /// The dock panel that new views, the overview tab, external app tabs and the sessions tab
        /// are shown in. Set it through Target so the ActiveDocumentChanged handler moves with it.
        /// </summary>
        private DockPanel _target;

        /// <summary>
        /// Ticks DoReconnect. AddReconnect starts it, and RemoveReconnect stops it once
        /// ReconnectList is empty.
        /// </summary>
        private readonly Timer _reconnectTimer;

        /// <summary>
        /// Cached so that ShowOverviewPage shows the same tab again until the tab is disposed.
        /// </summary>
        private tabOverview _overviewTab;
        /// <summary>
        /// Null while tab swapping is off. ToggleTabSwap creates it, or stops and disposes it.
        /// </summary>
        private Timer oTabSwapTimer;

        /// <summary>
        /// Set on the first ShowRdpSessionManagement call and reused afterwards.
        /// </summary>
        private tabSessions _rdpSessions; 
        /// <summary>
        /// Created on the first logoff request. Because there is only one worker, only one logoff
        /// can run at a time; requests made while it is busy are dropped.
        /// </summary>
        private BackgroundWorker _logoffSessionWorker;

        /// <summary>
        /// Signature of OnActiveConnectionChanged, which is raised with the ConnInfo of the newly
        /// activated view.
        /// </summary>
        public delegate void ActiveConnectionChanged(ConnectionBase connInfo);
        public delegate void DelOnConnStateChanged(ConnectionBase conninfo, ConnectionState state);

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Action ids are compared against this static instance, against the _alb field and against
        /// local ActionListBase instances alike.
        /// </summary>
        private static readonly ActionListBase Alb = new ActionListBase();

        private static readonly GuiManager Gui = GuiManager.MainInstance;

        /// <summary>
        /// Set from outside. StartAction for external apps and CreateConnectionLogEntry call it
        /// directly, so it must be set before they run. OpenAllConnections only logs an error and
        /// returns when it is null.
        /// </summary>
        public static BaseDb DbManager { private get; set; }

        public static ConnectionManager Instance
        {
            // The first read constructs the manager, which scans the protocol DLLs through
            // GetViews, and then captures ApplicationController.AppCtrl into _appCtrl.
            get
            {
                if (_instance != null)
                    return _instance;
                _instance = new ConnectionManager();
                _appCtrl = ApplicationController.AppCtrl;

                return _instance;
            }
        }

        public DockPanel Target
        {
            get { return _target; }
            // The handler is detached from the previous panel first, so that panel no longer
            // updates CurrentActiveConnection. The new value must not be null, because the handler
            // is attached to it directly.
            set
            {
                if (_target!=null)
                    _target.ActiveDocumentChanged -= IsActiveConnectionChanged;
                    
                _target = value;
                _target.ActiveDocumentChanged += IsActiveConnectionChanged;
            }
        }
        /// <summary>
        /// Filled by GetViews with one instance per view type found. StartAction takes the view for
        /// a connection type from here through GetByType.
        /// </summary>
        public ViewList Views { get; private set; }
        /// <summary>
        /// Views started with a connect-style action. Entries leave when the view reports
        /// Disconnected, when DoAction returns false, or when they are replaced.
        /// </summary>
        public ViewList CurrentConnections { get; private set; }
        /// <summary>
        /// Changes only when the active document is a ViewBase with ConnInfo. Activating any other
        /// document leaves the previous value in place.
        /// </summary>
        public ViewBase CurrentActiveConnection { get; private set; }
        /// <summary>
        /// A semicolon-separated list of connection GUIDs that CheckConnectionRestart opens in
        /// addition to the restored session.
        /// </summary>
        public string StartupConnections { get; set; }
        /// <summary>
        /// Connections that DoReconnect retries on every tick of _reconnectTimer.
        /// </summary>
        public ConnectionList ReconnectList { get; private set; }


        private readonly ActionListBase _alb = new ActionListBase();

        /// <summary>
        /// Reached only through Instance. GetViews replaces the Views list created here with a
        /// freshly filled one.
        /// </summary>
        private ConnectionManager()
        {
            Views           = new ViewList();
            CurrentConnections       = new ViewList();
            ReconnectList   = new ConnectionList();

            _reconnectTimer      = new Timer();
            _reconnectTimer.Tick += DoReconnect;

            GetViews();
        }

        public event ConnStateChanged OnConnStateChanged;
        
        /// <summary>
        /// Subscribed to every view that StartAction configures. On Disconnected it drops the
        /// view's connection from CurrentConnections by id and starts the after-apps: the global
        /// ones from Gui first, then the connection's own StartAppAfter. On Fail it ends
        /// auto-reconnect but keeps the tree icon. Every state, including these two, is then
        /// forwarded to OnConnStateChanged.
        /// </summary>
        private void OnConnectionStateChanged(ConnectionBase connInfo, ConnectionState state)
        {
            if (connInfo==null)
                return;

            if (state.Equals(ConnectionState.Disconnected))
            {
                CurrentConnections.RemoveById(connInfo.Id);
                List<ExternalApp> lstAfterApp = Gui.GetConnectionAppsAfter(connInfo);
                lstAfterApp.AddRange(connInfo.StartAppAfter);

                foreach (ExternalApp app in lstAfterApp)
                {
                    StartAction(connInfo, app);
                }
            }
            
            if (state.Equals(ConnectionState.Fail))
            {
                // Passing true leaves the tree node icon as it is, unlike a manual StopReconnect.
                RemoveReconnect(connInfo, true);
            }
            // Status des TreeElementes ändern
            if (OnConnStateChanged!= null)
                OnConnStateChanged(connInfo, state);
        }

        /// <summary>
        /// Names that do not resolve to a stored connection are ignored. The call passes an empty
        /// unique id to the main overload.
        /// </summary>
        public void StartAction(string connectionName, Guid action)
        {
            ConnectionBase conn = Gui.GetConnectionFromDbByName(connectionName);
            if (conn == null)
                return;
            StartAction(conn, action, new Guid());
        }

        public event ActiveConnectionChanged OnActiveConnectionChanged;

        /// <summary>
        /// Documents that are not ViewBase, or views without ConnInfo, are ignored, so
        /// CurrentActiveConnection keeps its previous value.
        /// </summary>
        private void IsActiveConnectionChanged(object sender, EventArgs eventArgs)
        {
            var view = _target.ActiveDocument as ViewBase;
            if (view == null)
                return;

            if (view.ConnInfo == null)
                return;

            CurrentActiveConnection = view;

            if (OnActiveConnectionChanged != null)
                OnActiveConnectionChanged(view.ConnInfo);
        }

        /// <summary>
        /// Does nothing until a view has become the active document at least once.
        /// </summary>
        public void DoActionOnActive(Guid action)
        {
            if (CurrentActiveConnection != null)
                CurrentActiveConnection.DoAction(action);

        }

        /// <summary>
        /// The steps run in a fixed order. CheckInternalAction goes first, and a true result ends
        /// the call. ActivateView and Disconnect then act only on a running view, and Reconnect
        /// returns when no view is running. Any other action configures a view from Views and
        /// passes the action to it. uniqueId selects one running instance when several views share
        /// the same connection id.
        /// </summary>
        public void StartAction(ConnectionBase connInfo, Guid action, Guid uniqueId = new Guid())
        {
            if (CheckInternalAction(connInfo, action))
                return;

            ViewBase view = CurrentConnections.GetByConnectionId(connInfo.Id, uniqueId);

            if (action.Equals(Alb.ActivateView))
            {
                if (view != null)
                    view.DoAction(action);
                return;
            }

            if (action.Equals(Alb.Disconnect) && view != null)
            {
                // The handler is detached only after DoAction and Dispose. A state event raised
                // during either call therefore still reaches OnConnectionStateChanged.
                view.DoAction(action);
                view.Dispose();
                view.OnConnStateChanged -= OnConnectionStateChanged;

                if (view.TabContextMenu != null)
                {
                    view.TabContextMenu.Dispose();
                    view.TabContextMenu = null;
                }

                view = null;
                return;
            }
            // Wenn keine laufende Verbindung auch ohne Reconnect
            if (action.Equals(Alb.Reconnect) && view == null)
            {
                return;
            }

            // && binds tighter than ||, so a fresh view is configured in four cases: when none is
            // running, when multiple connections are allowed and the action is not Reconnect, or
            // for either connect-with action. For example, with AllowMultiConnections on, Connect
            // on a running connection opens a second view, while Reconnect reuses the running one.
            if (view == null ||
                _appCtrl.AllowMultiConnections && !action.Equals(Alb.Reconnect) || 
                action.Equals(Alb.ConnectWithCredentials) || 
                action.Equals(Alb.ConnectWithSettings))
            {
                // If no view exists for the connection type, the error is logged and the action is
                // abandoned.
                view = Views.GetByType(connInfo.ConnectionType);
                if (view != null)
                {
                    view.OnConnStateChanged  += OnConnectionStateChanged;
                    view.ConnInfo            = connInfo;
                    view.ShowConnectionErrors = _appCtrl.ShowConnectionError;
                    view.AllowEndUserDocking = _appCtrl.AllowEndUserDocking;
                    // The tab text starts as the plain name, and the first matching branch below
                    // changes it. For a connection "web1" in folder "Servers", the Folder prefix
                    // gives "Servers\web1". With credentials named "admin", the Credential prefix
                    // gives "web1 (admin)", because {1} puts the connection name first.
                    connInfo.DisplayText     = connInfo.Name;

                    // One-off credentials or settings chosen for this connect take priority over
                    // the configured tab prefix.
                    if (action.Equals(Alb.ConnectWithCredentials) && connInfo._connectWithCredentials != null)
                    {
                        connInfo.DisplayText = string.Format("{0} ({1})", connInfo.Name, connInfo._connectWithCredentials.Name);
                    }
                    else if (action.Equals(Alb.ConnectWithSettings) && connInfo._connectWithSettings != null)
                    {
                        connInfo.DisplayText = string.Format("{0} ({1})", connInfo.Name, connInfo._connectWithSettings.Name);
                    }
                    else if (_appCtrl.TabNamePrefix.Equals(TabPrefix.Folder))
                    {
                        Folder folder = GuiManager.MainInstance.GetFolderById(connInfo.Parent);
                        if (folder != null)
                            connInfo.DisplayText = string.Format("{0}\\{1}", folder.Name, connInfo.Name);
                    }
                    else if (_appCtrl.TabNamePrefix.Equals(TabPrefix.Credential))
                    {
                        CredentialBase cred = GuiManager.MainInstance.GetConnectionCredentials(connInfo);
                        if(cred!= null)
                            connInfo.DisplayText = string.Format("{1} ({0})", cred.Name, connInfo.Name);
                    }
                    else if (_appCtrl.TabNamePrefix.Equals(TabPrefix.Setting))
                    {
                        Interface.DbObjects.SettingsBase sett = GuiManager.MainInstance.GetConnectionSettings(connInfo);
                        if (sett != null)
                            connInfo.DisplayText = string.Format("{1} ({0})", sett.Name, connInfo.Name);
                    }

                    IconBase icon = Gui.GetIconById(connInfo.ConnIcon);
                    if (icon != null)
                        view.SetIcon(icon.GetIcon());
                    view.Target = Target;


                    // A ConMgr already set on the connection is kept.
                    if (view.ConnInfo.ConMgr == null)
                        view.ConnInfo.ConMgr = this;

                    view.ScreenshotName = _appCtrl.ScreenshotName;
                    view.ScreenshotPath = _appCtrl.ScreenshotPath;

                    // The key sequence submenu is added every time a view passes through this
                    // setup.
                    InitTabContextMenu(view, connInfo.ConnectionType);

                    // Only connect-style actions register the view. Other actions that reach this
                    // point run on the configured view without adding it to CurrentConnections.
                    if (action.Equals(Alb.Connect)          || 
                        action.Equals(Alb.Reconnect)        || 
                        action.Equals(Alb.ConnectByReconnect)||
                        action.Equals(Alb.ConnectWithCredentials)||
                        action.Equals(Alb.ConnectWithSettings))
                            CurrentConnections.Add(view);
                }
                else
                {
                    Log.Error("View nicht gefunden! -> {0}", connInfo.Target);
                    return;
                }

            }
            try
            {
                // A Disconnect reaches this point only when no view was running. It then skips
                // these lookups, as ActivateView would.
                if (action != _alb.Disconnect && action != _alb.ActivateView)
                {
                    // Credentials are fetched again for each action. Placeholders in the name,
                    // password and domain are expanded through ReplaceArgs, so a user name
                    // "%name%_adm" on connection "web1" becomes "web1_adm".
                    view.CredInfo = Gui.GetConnectionCredentials(connInfo);
                    if (view.CredInfo != null)
                    {
                        view.CredInfo.Name = ReplaceArgs(view.CredInfo.Name, connInfo);
                        view.CredInfo.Password = ReplaceArgs(view.CredInfo.Password, connInfo);
                        view.CredInfo.Domain = ReplaceArgs(view.CredInfo.Domain, connInfo);
                    }
                    view.SettingInfo = Gui.GetConnectionSettings(connInfo);
                    
                    
                    // The configuration is looked up by the connection type id.
                    view.ConfInfo = Gui.GetConfigurationById(connInfo.ConnectionType);
                }

                // A false result from the view takes it back out of CurrentConnections.
                if (view.DoAction(action) == false)
                    CurrentConnections.Remove(view);
            }
            catch (Exception ex)
            {
                // Any exception reports Disconnected for the view, which removes it, starts the
                // after-apps and notifies subscribers. The view is then disposed, and the error is
                // logged and shown. The fallback text is used when no view or ConnInfo is
                // available.
                string connName = "Unbekannte Verbindung";
                if (view != null && view.ConnInfo != null)
                {
                    connName = view.ConnInfo.Name;

                    OnConnectionStateChanged(view.ConnInfo, ConnectionState.Disconnected);
                    view.Dispose();

                }
                Log.Error(ex, "Connection Error: {0}. The connection will be closed", connName);

                MessageBoxEx.Show(string.Format(MainLng.strConnectionException, connName), MainLng.strConnectionError, ex.Message, MessageBoxButtons.OK, MessageBoxExIcon.Error);
            }
        }

        /// <summary>
        /// The second argument receives the connection type. A restricted sequence is added only
        /// when its ConnectionType equals that value, while unrestricted sequences are always
        /// added. Each item carries its sequence text in Tag for the view's click handler. The
        /// submenu is attached even when it has no items, and view.TabContextMenu must already
        /// exist.
        /// </summary>
        private void InitTabContextMenu(ViewBase view, Guid oConnId)
        {
            ToolStripMenuItem mOverlaySub =
                new ToolStripMenuItem(MainLng.strKeySequences, Images.script_text_16);

            foreach (KeySequence seq in Gui.GetAllKeySequencesFromDb())
            {
                if (seq.ConnectionRestricted)
                {
                    Guid guid = seq.ConnectionType;
                    if (!guid.Equals(oConnId))
                        continue;
                }
                ToolStripMenuItem miSeq = new ToolStripMenuItem(seq.Name, Images.script_text_16);
                miSeq.Tag = seq.Sequence;
                miSeq.Click += view.SendInputWithAPI_Click;
                mOverlaySub.DropDownItems.Add(miSeq);
            }
            view.TabContextMenu.Items.Add(mOverlaySub);

        }


        /// <summary>
        /// The app is read again from DbManager by id, so the stored values replace those of the
        /// passed object. Integrated apps open as a tab in Target, and all other apps start as
        /// processes. When WaitForExit is set, the calling thread is blocked and polls once a
        /// second for at most MaxEndWaitTime rounds; a value of 30 waits roughly 30 seconds.
        /// Failures show an error balloon and are logged.
        /// </summary>
        public void StartAction(ConnectionBase connInfo, ExternalApp appInfo)
        {
            try
            {
                if (appInfo == null)
                {
                    Log.Error("External App not found");
                    return;
                }

                appInfo = DbManager.GetExternalAppById(appInfo.Id);
                if (appInfo.Integrate)
                {
                    // The integrated path stores the expanded text back into appInfo.Args. The
                    // process path leaves Args unchanged and expands only into
                    // StartInfo.Arguments.
                    appInfo.Args = ReplaceArgs(appInfo.Args, connInfo);
                    new tabExternalApp(appInfo).Show(Target);
                }
                else
                {
                    Log.Debug("Externe Anwendung starten -> {0} Args -> {1}", appInfo.Path, appInfo.Args);
                    Process extApp = new Process();
                    if (appInfo.UseCreds)
                    {
                        // With the shell start that Process uses here, the runas verb asks Windows
                        // to start the program elevated.
                        extApp.StartInfo.Verb = @"runas";
                    }
                    extApp.StartInfo.FileName = appInfo.Path;
                    extApp.StartInfo.Arguments = ReplaceArgs(appInfo.Args, connInfo);
                    if (!string.IsNullOrEmpty(appInfo.WorkingDir))
                    {
                        extApp.StartInfo.WorkingDirectory = appInfo.WorkingDir;
                    }
                    extApp.Start();
                    if(appInfo.WaitForExit)
                    {
                        for (int index = 0; !extApp.HasExited && index < appInfo.MaxEndWaitTime; ++index )
                        {
                            Thread.Sleep(1000);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string info = "";
                // The balloon's detail text names the connection and the app only when both names
                // are non-empty.
                if (!string.IsNullOrEmpty(connInfo.Name) && !string.IsNullOrEmpty(appInfo.Name))
                    info = string.Format("{0} / {1}", connInfo.Name, appInfo.Name);
                Gui.ShowErrorBalloon("Starten der externen Anwendung fehlgeschlagen!", null, null, info);
                Log.Error(ex, "Starten der externen Anwendung fehlgeschlagen!");
            }
        }

        public void StartActionRemote(ConnectionBase connInfo, ExternalApp appInfo)
        {
            try
            {
                CredentialBase connCreds = Gui.GetConnectionCredentials(connInfo);

                //Start Remote!
                string cmd = string.Format("{0} {1}", appInfo.Path, ReplaceArgs(appInfo.Args, connInfo));
                object[] parameters = { cmd };

                ManagementScope scope = new ManagementScope(@"\\" + connInfo.Target + @"\root\cimv2");

                if (connCreds != null)
                {
                    ConnectionOptions connOptions = new ConnectionOptions();
                    if (!string.IsNullOrEmpty(connCreds.Domain))
                    {
                        connOptions.Username = string.Format("{0}\\{1}", connCreds.Domain, connCreds.Username);
                    }
                    else
                    {
                        connOptions.Username = connCreds.Username;
                    }
                    connOptions.Password = connCreds.Password;
                    scope = new ManagementScope(@"\\" + connInfo.Target + @"\root\cimv2", connOptions);
                }
                ManagementPath procPath = new ManagementPath("Win32_Process");
                ManagementClass cls = new ManagementClass(scope, procPath, new ObjectGetOptions());
                cls.InvokeMethod("Create", parameters);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Anwendung (Remote) konnte nicht gestartet werden");
            }
            
        }

        /// <summary>
        /// Each id is read again from the database. Ids that are not found are ignored.
        /// </summary>
        public void StartConnectionById(Guid connId)
        {
            ConnectionBase connection = Gui.GetConnectionFromDbById(connId);
            if (connection != null)
                StartAction(connection, _alb.Connect);
        }

        public void StartConnectionById(Guid[] connIds)
        {
            foreach (Guid id in connIds)
            {
                StartConnectionById(id);
            }
        }
        
        /// <summary>
        /// Splits on ';' and skips empty or non-GUID parts, so "id1;;junk;id2" starts two
        /// connections. Nothing starts while Target is unset.
        /// </summary>
        public void StartConnectionById(string connIds)
        {
            if (string.IsNullOrEmpty(connIds) || Target == null)
                return;

            foreach (string guid in connIds.Split(';'))
            {
                if(string.IsNullOrEmpty(guid))
                    continue;

                Guid id;
                if (!Guid.TryParse(guid, out id)) continue;

                StartConnectionById(id);
            }
        }

        /// <summary>
        /// Durations are stored as seconds taken from the connection's TimeSpan values.
        /// </summary>
        public void CreateConnectionLogEntry(ConnectionBase connInfo)
        {
            DbManager.UpdateConnectionLog(connInfo.Id, connInfo.LastConnection, connInfo.LastConTime.TotalSeconds, connInfo.ConTime.TotalSeconds, connInfo.LastUser);
        }

        /// <summary>
        /// Connections under the parent in Normal state are each started by id, which means each is
        /// read again from the database and goes through StartAction's Connect path.
        /// </summary>
        public void OpenAllConnections(Guid parentId)
        {
            if (DbManager == null)
            {
                Log.Error("DBManager not set");
                return;
            }
            ConnectionList connList = DbManager.GetConnectionByParent(parentId, DbEntryState.Normal);
            if (connList == null)
            {
                Log.Error("No Connections found");
                return;
            }
            foreach (ConnectionBase connInfo in connList)
            {
                StartConnectionById(connInfo.Id);
            }
        }

        /// <summary>
        /// Checks only CurrentConnections, so a view that was opened without being registered
        /// counts as not connected.
        /// </summary>
        public bool IsConnected(ConnectionBase connInfo)
        {
            return CurrentConnections.GetByConnectionId(connInfo.Id) != null;
        }

        /// <summary>
        /// Substitution runs in this order: host, target and name first, then credential fields
        /// when credentials exist, then the folder's additional values, then the connection's own.
        /// Matching is case-sensitive. Because folder values are applied first, a folder value and
        /// a connection value sharing a name resolve to the folder's value: "%site%" with folder
        /// site=A and connection site=B becomes "A". Placeholders without a source stay literal,
        /// and null input becomes an empty string.
        /// </summary>
        private static string ReplaceArgs(string args, ConnectionBase connInfo )
        {
            CredentialBase cred = Gui.GetConnectionCredentials(connInfo);
            if (string.IsNullOrEmpty(args))
                args = string.Empty;

            args = args.Replace("%hostname%", connInfo.Target);
            args = args.Replace("%target%", connInfo.Target);
            args = args.Replace("%name%", connInfo.Name);

            if (cred != null)
            {
                args = args.Replace("%username%", cred.Username);
                args = args.Replace("%password%", cred.Password);
                args = args.Replace("%domain%", cred.Domain);
            }

            Folder parentFolder = Gui.GetFolderById(connInfo.Parent);
            if(parentFolder!=null)
            {
                foreach (DefaultAdditionalObj additInfo in parentFolder.DefaultAdditional)
                    args = args.Replace("%" + additInfo.Name + "%", additInfo.Value);
            }

            foreach (DefaultAdditionalObj additInfo in connInfo.DefaultAdditional)
                args = args.Replace("%" + additInfo.Name + "%", additInfo.Value);

            return args;
        }

        public int GetViews()
        {
            Views = new ViewList();

            // Looks only in the program directory, at DLLs whose names match the protocol pattern.
            foreach (string dll in Directory.GetFiles(SettingsBase.CurrentDirectory,  "Ixvivel.RdpManager.Protocol.*.dll"))
            {
                Assembly asm = Assembly.LoadFile(dll);

                foreach (Type type in asm.GetTypes())
                {
                    // Only types whose direct base type is ViewBase are instantiated; deeper
                    // subclasses are skipped.
                    if (type.BaseType != typeof(ViewBase)) continue;

                    try
                    {
                        // A type that fails to construct is logged and reported, and loading
                        // continues with the remaining types.
                        Views.Add((ViewBase) Activator.CreateInstance(type));
                    }
                    catch (Exception ex)
                    {
                        Log.Fatal(ex, "LoadView failed");
                        MessageBoxEx.Show(MainLng.msgBoxLoadViewFailedInstruction, MainLng.msgBoxLoadViewFailedTitle, ex.Message, MessageBoxButtons.OK, MessageBoxExIcon.Error);
                    }

                }
            }
            return Views.Count;
        }



        /// <summary>
        /// Rebuilds _appCtrl.ReconnectInfosList from CurrentConnections. Quick connects have no
        /// database entry, so they are stored by type and target, while other connections are
        /// stored by id. One-off credentials or settings replace the stored ids, so the restored
        /// session reconnects with the same choices.
        /// </summary>
        public void SaveOpenConnections()
        {
            _appCtrl.ReconnectInfosList = new ReconnectInfos();

            foreach (ViewBase conn in CurrentConnections)
            {
                ReconnectInfo reconnInfo = new ReconnectInfo();
                if(conn.ConnInfo.IsQuickConnect)
                {
                    reconnInfo.IsQuickConnect = conn.ConnInfo.IsQuickConnect;
                    reconnInfo.QuickConnectType = conn.ConnInfo.ConnectionType;
                    reconnInfo.QuickConnectTarget = conn.ConnInfo.Target;

                }
                else
                {
                    reconnInfo.ConnectionId = conn.ConnInfo.Id;
                }

                reconnInfo.CredentialId = conn.ConnInfo.CredentialsId;
                reconnInfo.SettingId = conn.ConnInfo.SettingsId;
                if (conn.ConnInfo._connectWithCredentials != null)
                {
                    reconnInfo.CredentialId = conn.ConnInfo._connectWithCredentials.Id;
                }
                if (conn.ConnInfo._connectWithSettings != null)
                {
                    reconnInfo.SettingId = conn.ConnInfo._connectWithSettings.Id;
                }

                _appCtrl.ReconnectInfosList.Add(reconnInfo);
            }
        }


        public void CheckConnectionRestart()
        {
            // With No, the last session is not reopened, but the startup connections still are.
            ReconnectInfos reconnInfosList = _appCtrl.StartOpenConnections.Equals(UserQuestion.No)
                ? new ReconnectInfos() : _appCtrl.ReconnectInfosList;
            // The stored list is emptied immediately, and only a later SaveOpenConnections fills
            // it again.
            _appCtrl.ReconnectInfosList = new ReconnectInfos();

            foreach (ReconnectInfo info in reconnInfosList)
            {
                if (!info.IsQuickConnect)
                {
                    // Database entries are looked up again. Entries whose connection no longer
                    // exists keep a null ConnInfo and are not started.
                    ConnectionBase conn = Gui.GetConnectionFromDbById(info.ConnectionId);
                    if (conn != null)
                        info.ConnInfo = conn;
                }
            }


            // With Ask, the dialog's ReconnectList replaces the list, and the user may drop
            // entries from it. The startup connections are appended after the dialog, so they are
            // never offered there.
            if (_appCtrl.StartOpenConnections.Equals(UserQuestion.Ask) && reconnInfosList.Count > 0)
            {
                frmReconnect dialog = new frmReconnect(reconnInfosList);
                dialog.ShowDialog();
                reconnInfosList = dialog.ReconnectList;
            }

            if (!string.IsNullOrEmpty(StartupConnections))
            {
                foreach (string guid in StartupConnections.Split(';'))
                {
                    if (string.IsNullOrEmpty(guid))
                        continue;

                    Guid id;
                    if (Guid.TryParse(guid, out id))
                    {
                        // Startup entries carry only ConnInfo. Their setting and credential ids
                        // stay empty, so the loop below keeps the connection's stored values.
                        ConnectionBase conn = Gui.GetConnectionFromDbById(id);
                        if (conn != null)
                        {
                            reconnInfosList.Add(new ReconnectInfo{ConnInfo = conn});
                        }
                    }
                }
            }

            ActionListBase alb = new ActionListBase();
            // Quick connects are rebuilt through StartQuickConnect, which also adds them to the
            // history again. Entries whose connection could not be resolved have a null ConnInfo
            // and are skipped. Non-empty saved setting or credential ids overwrite those on the
            // freshly loaded connection before it is started with Connect.
            for (int index = 0; reconnInfosList.Count > index; index++ )
            {
                if(reconnInfosList[index].IsQuickConnect)
                {
                    StartQuickConnect(reconnInfosList[index].QuickConnectTarget, 
                        reconnInfosList[index].QuickConnectType, 
                        reconnInfosList[index].SettingId,
                        reconnInfosList[index].CredentialId);
                }
                else if (reconnInfosList[index].ConnInfo != null)
                {
                    if(reconnInfosList[index].SettingId!=Guid.Empty)
                    {
                        reconnInfosList[index].ConnInfo.SettingsId = reconnInfosList[index].SettingId;
                    }

                    if(reconnInfosList[index].CredentialId!=Guid.Empty)
                    {
                        reconnInfosList[index].ConnInfo.CredentialsId = reconnInfosList[index].CredentialId;
                    }
                    StartAction(reconnInfosList[index].ConnInfo, alb.Connect);
                }
            }

        }

        /// <summary>
        /// Writes the connection id as text into a file named after the connection in the temp
        /// folder, with the .rdpm extension. An existing file with the same name is overwritten, so
        /// two connections with equal names share one path. Returns the path, or an empty string on
        /// any error.
        /// </summary>
        public string CreateConnectionShortcut(ConnectionBase connInfo)
        {
            try
            {
                string fileName = SettingsBase.GetFileNameString(connInfo.Name) + @".rdpm";
                fileName = Path.Combine(Path.GetTempPath(), fileName);
                StreamWriter connInfoFile = new StreamWriter(fileName);
                connInfoFile.Write(connInfo.Id);
                connInfoFile.Close();

                return fileName;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "CreateConnectionShortcut failed");
                return string.Empty;
            }
        }

       
        public void ShowOverviewPage()
        {
            if (Target==null)
            {
                Log.Error(MainLng.strTargetNotDefined);
                return;
            }
            // A disposed tab cannot be shown again, so a new one is created in its place.
            if (_overviewTab == null || _overviewTab.IsDisposed)
                _overviewTab = new tabOverview();
            _overviewTab.Show(Target);
        }

        /// <summary>
        /// Returns true when the action was fully handled here, which ends StartAction. Connect is
        /// the exception: its before-apps run (the global ones first, then the connection's own)
        /// and false is returned, so the connect continues. Reconnect, ConnectByReconnect and the
        /// connect-with actions do not run before-apps.
        /// </summary>
        private bool CheckInternalAction(ConnectionBase connInfo, Guid action)
        {
            ActionListBase alb = new ActionListBase();
            if (action.Equals(alb.Connect))
            {
                List<ExternalApp> lstBeforeApp =  Gui.GetConnectionAppsBefore(connInfo);
                lstBeforeApp.AddRange(connInfo.StartAppBefore);

                foreach (ExternalApp app in lstBeforeApp)
                {
                    StartAction(connInfo, app);
                }
            }

            if (action.Equals(alb.PingTarget))
            {
                PingTarget(connInfo.Target);
                return true;
            }

            if (action.Equals(alb.ConnectionId))
            {
                CopyConnId(connInfo.Id);
                return true;
            }
            
            if (action.Equals(alb.Edit))
            {
                // While the tree shows the connection as connected and editing open connections is
                // not allowed, only a warning appears. The action counts as handled either way.
                if(connInfo.TreeStateConnected && !_appCtrl.AllowEditOpenConn)
                {
                    MessageBoxEx.Show(MainLng.strEditActiveConn, connInfo.Name,
                                      MainLng.strEditActiveConnBody, MessageBoxButtons.OK, MessageBoxExIcon.Warning);
                }
                else
                {
                    EditConnection(connInfo);    
                }
                
                return true;
            }
            if (action.Equals(alb.StartReconnect))
            {
                AddReconnect(connInfo);
                return true;
            }

            if (action.Equals(alb.StopReconnect))
            {
                RemoveReconnect(connInfo, false);
                return true;
            }

            if (action.Equals(alb.DeleteConnection))
            {
                Gui.RemoveConnection(connInfo, true, true, true);
                return true;
            }

            if (action.Equals(alb.CopyConnection))
            {
                Gui.CopyConnection(connInfo);
                return true;
            }

            if (action.Equals(alb.MoveTreeUp))
            {
                Gui.MoveItemUp(connInfo);
                return true;
            }

            if (action.Equals(alb.MoveTreeDown))
            {
                Gui.MoveItemDown(connInfo);
                return true;
            }

            // An empty MAC only logs a warning, and send errors are logged. The action counts as
            // handled in every case.
            if (action.Equals(alb.WOL))
            {
                try
                {
                    if (!string.IsNullOrEmpty(connInfo.Mac))
                    {
                        Log.Info("WOL - Send MagicPacket to {0} | Connection -> {1}", connInfo.Mac, connInfo.Name);
                        Network.SendMagicPacket(connInfo.Mac);
                    }
                    else
                    {
                        Log.Warn("WOL not possible! MAC Empty -> {0}", connInfo.Name);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "WOL failed");
                }

                return true;
            }
           
            return false;
        }

        /// <summary>
        /// A running timer is stopped, unhooked and disposed, which turns swapping off. Otherwise a
        /// new timer starts with TabSwapTime in seconds; for example, 10 gives an interval of 10000
        /// ms.
        /// </summary>
        public void ToggleTabSwap()
        {
            if(oTabSwapTimer!=null)
            {
                if (oTabSwapTimer.Enabled)
                {
                    oTabSwapTimer.Stop();
                    oTabSwapTimer.Tick -= TabSwap;
                    oTabSwapTimer.Dispose();
                    oTabSwapTimer = null;
                    return;
                }
            }
            oTabSwapTimer = new Timer();
            oTabSwapTimer.Interval = _appCtrl.TabSwapTime*1000;
            oTabSwapTimer.Tick += TabSwap;
            oTabSwapTimer.Start();
        }

        /// <summary>
        /// Activates the view that follows the active one in CurrentConnections and wraps around at
        /// the end. With three views and the active one at index 2, index 0 is activated. Nothing
        /// happens with fewer than two views, with no active view, or when the active view is not
        /// in the list.
        /// </summary>
        private void TabSwap(object sender, EventArgs e)
        {
            if (CurrentConnections.Count < 2 || CurrentActiveConnection == null)
                return;

            for (int index = 0; index < CurrentConnections.Count; index++)
            {
                if (CurrentConnections[index].UniqueID != CurrentActiveConnection.UniqueID)
                    continue;

                if (index == CurrentConnections.Count - 1)
                {
                    CurrentConnections[0].Activate();
                }
                else
                {
                    CurrentConnections[index + 1].Activate();
                }
                break;
            }
            GC.Collect();
        }

        /// <summary>
        /// Starts from the app's quick connect defaults. An empty protocol counts as Ask, and the
        /// two No markers become Guid.Empty. If any value is Ask, the dialog opens with the current
        /// values and all three are taken from it. Cancelling aborts the quick connect.
        /// </summary>
        public void StartQuickConnect(string qcValue)
        {
            if (string.IsNullOrEmpty(qcValue))
                return;

            Guid protocol = _appCtrl.QuickConnectType;
            Guid settings = _appCtrl.QuickConnectSettings;
            Guid credentials = _appCtrl.QuickConnectCredentials;

            if(protocol == Guid.Empty)
                protocol = new Guid(Consts.quickConnectTypeAsk);

            if (settings == new Guid(Consts.quickConnectSettingsNo))
                settings = Guid.Empty;

            if (credentials == new Guid(Consts.quickConnectCredentialsNo))
                credentials = Guid.Empty;

            if (settings == new Guid(Consts.quickConnectSettingsAsk) ||
               credentials == new Guid(Consts.quickConnectCredentialsAsk) || 
               protocol == new Guid(Consts.quickConnectTypeAsk))
            {
                frmQuickConnect quickConnectDialog = new frmQuickConnect(protocol, settings, credentials);
                if (quickConnectDialog.ShowDialog() == DialogResult.OK)
                {
                    protocol = quickConnectDialog.Protocol;
                    settings = quickConnectDialog.Settings;
                    credentials = quickConnectDialog.Credentials;
                }
                else
                {
                    return;
                }
            }
            StartQuickConnect(qcValue, protocol, settings, credentials);

        }

        /// <summary>
        /// Builds a temporary connection that is not stored in the database. The target is the
        /// typed value and the name is the label plus the value, so label "QC " and "srv01" give
        /// "QC srv01". The IsQuickConnect flag makes SaveOpenConnections store it by type and
        /// target. The history entry is added before connecting, so it is recorded even when the
        /// connect fails.
        /// </summary>
        public void StartQuickConnect(string qcValue, Guid protocol, Guid settings, Guid credentials)
        {
            if (string.IsNullOrEmpty(qcValue))
                return;

            // A protocol id without a matching connection type is logged and ends the quick
            // connect.
            ConnectionBase tempConnInfo = Gui.CreateConnectionByType(protocol);

            if (tempConnInfo == null)
            {
                Log.Error(MainLng.logQuickConnectTypeNotFound);
                return;
            }

            tempConnInfo.Target = qcValue;
            tempConnInfo.Name = string.Format("{0}{1}", _appCtrl.QuickConnectLabel, qcValue);
            tempConnInfo.SettingsId = settings;
            tempConnInfo.CredentialsId = credentials;
            tempConnInfo.IsQuickConnect = true;

            Log.Info("QuickConnect History hinzufügen -> {0}", qcValue);
            _appCtrl.AddQuickConnectHistory(qcValue);

            StartAction(tempConnInfo, Alb.Connect);
        }

        /// <summary>
        /// Starts ping.exe with -t, which keeps pinging until it is stopped, and adds -4 when IPv4
        /// is forced. For "srv01" with PingIpv4 on, the arguments are "srv01 -t -4". The call does
        /// not wait for the process.
        /// </summary>
        private static void PingTarget(string target)
        {
            try
            {
                string args = string.Format(@"{0} -t", target);

                if (_appCtrl.PingIpv4)
                    args = string.Format("{0} -t -4", target);

                System.Diagnostics.Process.Start(@"ping.exe", args);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Failed to start ping");
            }
        }

        /// <summary>
        /// Clipboard access requires an STA thread, which the UI thread provides.
        /// </summary>
        private static void CopyConnId(Guid connId)
        {
            Clipboard.SetText(connId.ToString());
            Log.Info("ConnectionID -> {0}", connId);
        }

        private static void EditConnection(ConnectionBase connInfo)
        {
            // Opened modally, so the caller waits until the dialog closes.
            frmSingleItem dialog = new frmSingleItem(connInfo);
            dialog.ShowDialog();
        }

        /// <summary>
        /// Marks the connection, adds it to ReconnectList and sets the reconnect-on tree icon. The
        /// interval is taken from ReconnectTime in seconds only when the timer is not yet running,
        /// so a changed ReconnectTime applies once the list has emptied and the timer restarts.
        /// </summary>
        private void AddReconnect(ConnectionBase connInfo)
        {
            connInfo.ReconnectActive = true;
            ReconnectList.Add(connInfo);

            if(!_reconnectTimer.Enabled)
            {
                _reconnectTimer.Interval = _appCtrl.ReconnectTime*1000;
                _reconnectTimer.Start();
            }
            Gui.SetTreeNodeIcon(new Guid(Consts.IconReconnectOn), connInfo);
        }

        /// <summary>
        /// The timer stops when the last entry is removed. Passing autoRemove as true, which
        /// OnConnectionStateChanged does on Fail, keeps the tree icon, while false from
        /// StopReconnect resets it.
        /// </summary>
        private void RemoveReconnect(ConnectionBase connInfo, bool autoRemove)
        {
            connInfo.ReconnectActive = false;
            ReconnectList.RemoveById(connInfo);
            if(ReconnectList.Count==0)
            {
                _reconnectTimer.Stop();
            }

            if (!autoRemove)
            {
                Gui.ResetTreeNodeIcon(connInfo);
            }
        }

        /// <summary>
        /// On every tick each listed connection gets ConnectByReconnect. That action is not
        /// Reconnect, so with multiple connections allowed it configures a new view even when one
        /// is already running. Without that setting, the running view receives the action.
        /// </summary>
        private void DoReconnect(object sender, EventArgs eventArgs)
        {
            foreach (ConnectionBase connInfo in ReconnectList)
            {
                StartAction(connInfo, _alb.ConnectByReconnect);
            }
        }

        public void ShowRdpSessionManagement()
        {
            if (Target == null)
                return;

            // The sessions tab is created once (or taken from the restored layout) and then shown
            // again, docked as a left auto-hide pane.
            if (_rdpSessions == null)
            {
                _rdpSessions = Target.Contents.OfType<tabSessions>().FirstOrDefault() ?? new tabSessions();
            }
            _rdpSessions.Show(Target, DockState.DockLeftAutoHide);
        }

        /// <summary>
        /// Returns an unstarted Process for the helper executable in the program directory. It has
        /// no shell and redirected standard output, so the caller can read the output line by line.
        /// Returns null when the Debug/DisableSessions system ini value is set or the executable is
        /// missing. Callers set Arguments and start it themselves.
        /// </summary>
        private static Process GetSessionManagerProcess()
        {
            if(ApplicationController.CheckSystemIni("Debug", "DisableSessions", false))
            {
                Log.Debug("SessionManager disabled (system.ini");
                return null;
            }
            else
            {
                string strExe = Path.Combine(SettingsBase.CurrentDirectory, "Ixvivel.RdpManager.SessionHelper.exe");
                if (!File.Exists(strExe))
                {
                    Log.Error("Ixvivel.RdpManager.SessionHelper.exe not found!");
                    return null;
                }

                return new Process
                {
                    StartInfo =
                    {
                        FileName = strExe,
                        CreateNoWindow = true,
                        RedirectStandardOutput = true,
                        UseShellExecute = false,
                        WindowStyle = ProcessWindowStyle.Hidden
                    }
                };
            }
        }
        /// <summary>
        /// Runs the helper under the connection's credentials only when a password is present;
        /// otherwise it falls back to the current-user variant. Process accepts UserName, Password
        /// and Domain only with UseShellExecute set to false, as it is here.
        /// </summary>
        private static Process GetSessionManagerProcess(CredentialBase credInfo)
        {
            if (ApplicationController.CheckSystemIni("Debug", "DisableSessions", false))
            {
                Log.Debug("SessionManager disabled (system.ini)");
                return null;
            }
            else
            {
                if( credInfo == null || string.IsNullOrEmpty(credInfo.Password) )
                    return GetSessionManagerProcess();
                else
                {
                    string strExe = Path.Combine(SettingsBase.CurrentDirectory, "Ixvivel.RdpManager.SessionHelper.exe");
                    if(!File.Exists(strExe))
                    {
                        Log.Error("Ixvivel.RdpManager.SessionHelper.exe not found!");
                        return null;
                    }

                    return new Process
                    {
                        StartInfo =
                    {
                        FileName = strExe,
                        CreateNoWindow = true,
                        RedirectStandardOutput = true,
                        UseShellExecute = false,
                        WindowStyle = ProcessWindowStyle.Hidden,
                        UserName = credInfo.Username,
                        Password = MakeSecureString(credInfo.Password),
                        Domain = credInfo.Domain
                    }
                    };
                }
            }
        }

        /// <summary>
        /// Each output line is split on '|' and needs at least twelve fields: 0 client IP, 1 client
        /// name, 2 connect time, 3 state name, 4 disconnect time, 5 domain, 6 idle time, 7 last
        /// input, 8 login time, 9 session id, 10 user, 11 window station. Empty time fields stay
        /// unset, and times are parsed with the current culture. A line that fails to parse is
        /// logged and skipped. When the helper cannot start, an empty list is returned.
        /// </summary>
        public List<RemoteSession> GetSessions(ConnectionBase connInfo)
        {
            List<RemoteSession> rdpsSessions = new List<RemoteSession>();
            Process proc = GetSessionManagerProcess(Gui.GetConnectionCredentials(connInfo));
            if (proc == null)
                return rdpsSessions;
            proc.StartInfo.Arguments = string.Format("/getsessions {0}", connInfo.Target);

            try
            {
                proc.Start();
            }
            catch(System.ComponentModel.Win32Exception wex)
            {
                // Native error 1326 gets its own log text, which names a wrong user name or
                // password.
                if (wex.NativeErrorCode.Equals(1326))
                    Log.Error("GetSessions - Benutzername oder Kennwort falsch", wex);
                else
                    Log.Error("GetSessions - Unbekannter Fehler", wex);

                return rdpsSessions;
            }
            catch(Exception ex)
            {
                Log.Error(ex, "GetSessions - Unknown error");
                return rdpsSessions;
            }
            while (!proc.StandardOutput.EndOfStream)
            {
                string line = proc.StandardOutput.ReadLine();
                string[] values = line.Split('|');
                try
                {
                    RemoteSession rdpSession = new RemoteSession();
                    if (!string.IsNullOrEmpty(values[2]))
                    {
                        rdpSession.ConnectTime = DateTime.Parse(values[2]);
                    }
                    if (!string.IsNullOrEmpty(values[4]))
                    {
                        rdpSession.DisconnectTime = DateTime.Parse(values[4]);
                    }
                    if (!string.IsNullOrEmpty(values[6]))
                    {
                        rdpSession.IdleTime = TimeSpan.Parse(values[6]);
                    }
                    if (!string.IsNullOrEmpty(values[7]))
                    {
                        rdpSession.LastInputTime = DateTime.Parse(values[7]);
                    }
                    if (!string.IsNullOrEmpty(values[8]))
                    {
                        rdpSession.LoginTime = DateTime.Parse(values[8]);
                    }
                    rdpSession.ServerName = connInfo.Target;
                    rdpSession.ClientIpAddress = values[0];
                    rdpSession.ClientName = values[1];
                    rdpSession.DomainName = values[5];
                    // The state must match a SessionState name exactly. Any other text throws, and
                    // the whole line is skipped.
                    rdpSession.State = (SessionState)Enum.Parse(typeof(SessionState), values[3]);
                    rdpSession.SessionId = int.Parse(values[9]);
                    rdpSession.UserName = values[10];
                    rdpSession.WindowStationName = values[11];

                    // Sessions without a user name are parsed but not returned.
                    if (!string.IsNullOrEmpty(rdpSession.UserName))
                        rdpsSessions.Add(rdpSession);
                }
                catch(Exception ex)
                {
                    Log.Error(ex, "Fehler beim Abrufen der Sitzungen");
                }
            }

            // The exit code is examined only if the helper has already exited at this point. Exit
            // code 100 is logged as a failure.
            if (proc.HasExited && proc.ExitCode==100)
            {
                Log.Error("Fehler beim Abrufen der Sitzungen");
            }

            return rdpsSessions;
        }

        /// <summary>
        /// Each line is read as id|name|session, and the values are kept as strings. A line with
        /// fewer than three fields throws, and that line is logged and skipped. Start failures are
        /// not caught here and reach the caller.
        /// </summary>
        public List<RemoteProcess> GetProcesses(ConnectionBase connInfo)
        {
            List<RemoteProcess> remProcs = new List<RemoteProcess>();
            Process proc = GetSessionManagerProcess(Gui.GetConnectionCredentials(connInfo));
            if (proc == null)
                return remProcs;
            proc.StartInfo.Arguments = string.Format("/getprocesses {0}", connInfo.Target);
            
            proc.Start();
            while (!proc.StandardOutput.EndOfStream)
            {
                string line = proc.StandardOutput.ReadLine();
                string[] values = line.Split('|');
                try
                {
                    RemoteProcess remProc = new RemoteProcess();
                    remProc.Server = connInfo.Target;
                    remProc.ProcessId = values[0];
                    remProc.ProcessName = values[1];
                    remProc.SessionId = values[2];
                    remProcs.Add(remProc);
                }
                catch(Exception ex)
                {
                    Log.Error(ex, "Fehler beim Abrufen der Prozesse");
                }
            }
            // The output ends before the helper has exited; ExitCode needs it ended.
            proc.WaitForExit();
            if(proc.ExitCode==100)
            {
                Log.Error("Fehler beim Abrufen der Prozesse");
            }
            return remProcs;
        }

        /// <summary>
        /// Same parsing as the overload above, but the helper receives the session id and is asked
        /// for that session's processes only.
        /// </summary>
        public List<RemoteProcess> GetProcesses(ConnectionBase connInfo, int sessionId)
        {
            List<RemoteProcess> remProcs = new List<RemoteProcess>();
            Process proc = GetSessionManagerProcess(Gui.GetConnectionCredentials(connInfo));
            if (proc == null)
                return remProcs;
            proc.StartInfo.Arguments = string.Format("/getuserprocesses {0} {1}", connInfo.Target, sessionId);

            proc.Start();
            while (!proc.StandardOutput.EndOfStream)
            {
                string line = proc.StandardOutput.ReadLine();
                string[] values = line.Split('|');
                try
                {
                    RemoteProcess remProc = new RemoteProcess();
                    remProc.Server = connInfo.Target;
                    remProc.ProcessId = values[0];
                    remProc.ProcessName = values[1];
                    remProc.SessionId = values[2];
                    remProcs.Add(remProc);
                }
                catch(Exception ex)
                {
                    Log.Error(ex, "Fehler beim Abrufen der Prozesse");
                }
            }
            // The output ends before the helper has exited; ExitCode needs it ended.
            proc.WaitForExit();
            if (proc.ExitCode == 100)
            {
                Log.Error("Fehler beim Abrufen der Prozesse");
            }
            return remProcs;
        }

        /// <summary>
        /// The call returns as soon as the helper starts, without waiting for it or checking its
        /// result.
        /// </summary>
        public void KillProcess(ConnectionBase connInfo, string processId)
        {
            Process proc = GetSessionManagerProcess(Gui.GetConnectionCredentials(connInfo));
            if (proc == null)
                return;
            proc.StartInfo.Arguments = string.Format("/killprocess {0} {1}", connInfo.Target, processId);
            proc.Start();
        }

        /// <summary>
        /// True means only that the helper was started, not that the message arrived. The caption
        /// and the message are each escaped and wrapped in quotes as separate arguments.
        /// </summary>
        public bool SendMessage(ConnectionBase connInfo, int sessionId, string caption, string message)
        {
            Process proc = GetSessionManagerProcess(Gui.GetConnectionCredentials(connInfo));
            if (proc == null)
                return false;
            proc.StartInfo.Arguments = string.Format("/sendmessage {0} {1} \"{2}\" \"{3}\"", connInfo.Target, sessionId, EscapeArgument(caption), EscapeArgument(message));
            proc.Start();
            return true;
        }

        /// <summary>
        /// Applies Windows command-line quoting. Backslashes before a quote are doubled and the
        /// quote is escaped, so say "hi" becomes say \"hi\". Trailing backslashes are doubled so
        /// the closing quote added by the caller stays a quote, which turns C:\dir\ into C:\dir\\.
        /// Null or empty input becomes an empty string.
        /// </summary>
        private static string EscapeArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            value = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            return Regex.Replace(value, @"(\\+)$", @"$1$1");
        }

        public bool LogoffSession(ConnectionBase connInfo)
        {
            try
            {
                // With no credentials, tmpCred is null and the Username access throws, which the
                // catch turns into false.
                CredentialBase tmpCred = Gui.GetConnectionCredentials(connInfo);
                int iSessionId = -1;
                // The match on user name ignores case. If more than one session matches, it
                // returns false without logging off, so the wrong session is never closed. If none
                // matches, it returns false as well.
                foreach (RemoteSession session in GetSessions(connInfo))
                {
                    if (session.UserName.ToUpper().Equals(tmpCred.Username.ToUpper()))
                    {
                        if (iSessionId != -1)
                            return false;
                        iSessionId = session.SessionId;
                    }
                }
                if (iSessionId == -1)
                    return false;
                // True means that a logoff was requested. The overload may still skip it when the
                // worker is busy or the user declines, and the result arrives later in
                // CompletedLogoffSession.
                LogoffSession(connInfo, iSessionId);
                return true;
            }
            catch(Exception ex)
            {
                Log.Error(ex, "Logoff failed");
                return false;
            }
        }
        public string GetAppConfigPath()
        {
            return _appCtrl.ConfigPath;
        }
        /// <summary>
        /// All three balloon helpers pass the fixed title "RDP-Manager" to the GuiManager helpers.
        /// </summary>
        public void ShowErrorBalloon(string message, Control parent=null, string bottomMessage=null)
        {
            GuiManager.ShowErrorBalloonS(message, parent, bottomMessage, "RDP-Manager");
        }
        public void ShowWarningBalloon(string message, Control parent = null, string bottomMessage = null)
        {
            GuiManager.ShowWarningBalloonS(message, parent, bottomMessage, "RDP-Manager");
        }
        public void ShowInfoBalloon(string message, Control parent = null, string bottomMessage = null)
        {
            GuiManager.ShowInfoBalloonS(message, parent, bottomMessage, "RDP-Manager", null, false);
        }



        /// <summary>
        /// The worker is created once and reused. A request made while it is busy is dropped
        /// without notice. When WarnLogoff is set, the user must confirm first. The connection and
        /// session id are packed into an object array in the order DoLogoffSession unpacks them.
        /// </summary>
        public void LogoffSession(ConnectionBase connInfo, int sessionId)
        {
            try
            {
                if (_logoffSessionWorker == null)
                {
                    _logoffSessionWorker = new BackgroundWorker();
                    _logoffSessionWorker.DoWork += DoLogoffSession;
                    _logoffSessionWorker.RunWorkerCompleted += CompletedLogoffSession;
                }

                if (!_logoffSessionWorker.IsBusy)
                {
                    if(_appCtrl.WarnLogoff)
                    {
                        if(MessageBoxEx.Show(string.Format(MainLng.msgBoxMsgLogoffSession, 
                        connInfo.Name), MainLng.msgBoxTitleLogoffSession,
                        string.Format(MainLng.msgBoxBodyLogoffSession, sessionId), MessageBoxButtons.YesNo, MessageBoxExIcon.Question) == DialogResult.No)
                            return;
                    }

                    _logoffSessionWorker.RunWorkerAsync(new object[] { connInfo, sessionId });
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Logoff failed");
            }
        }

        /// <summary>
        /// Only an explicit false result leads to the optional help box and a warning in the log. A
        /// null result, left when the helper was unavailable, shows nothing.
        /// </summary>
        private void CompletedLogoffSession(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null && !(bool)e.Result)
            {
                if (_appCtrl.ShowSessionHelp)
                    MessageBoxEx.Show(MainLng.msgBoxMsgLogoff, MainLng.msgBoxTitleLogoff, MainLng.msgBoxBodyLogoff, MessageBoxButtons.OK, MessageBoxExIcon.Question);
            }
            if (e.Result != null && !(bool)e.Result)
            {
                Log.Warn("Logoff failed");
            }
        }

        /// <summary>
        /// Runs on the worker thread and blocks until the helper exits. Exit code 0 sets the result
        /// to true; any other code or a start failure sets it to false. When no helper process is
        /// available, the result stays null.
        /// </summary>
        public void DoLogoffSession(object sender, DoWorkEventArgs e)
        {
            object[] arg = e.Argument as object[];
            ConnectionBase connInfo = arg[0] as ConnectionBase;
            int sessionId = (int)arg[1];
            Process proc = GetSessionManagerProcess(Gui.GetConnectionCredentials(connInfo));
            if (proc == null)
                return;
            proc.StartInfo.Arguments = string.Format("/logoffsession {0} {1}", connInfo.Target, sessionId);

            try
            {
                proc.Start();
                proc.WaitForExit();
                if (proc.ExitCode != 0)
                {
                    e.Result = false;
                    return;
                }
                e.Result = true;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Start LogoffSession failed");
                e.Result = false;
            }
        }

        public void DisconnectSession(ConnectionBase connInfo, int sessionId)
        {
            Process proc = GetSessionManagerProcess(Gui.GetConnectionCredentials(connInfo));
            if (proc == null)
                return;
            // The call returns as soon as the helper starts, without waiting for it or checking
            // its result.
            proc.StartInfo.Arguments = string.Format("/disconnectsession {0} {1}", connInfo.Target, sessionId);
            proc.Start();
        }

        /// <summary>
        /// Copies the text character by character into a new SecureString. The text must not be
        /// null; the only caller passes a non-empty password.
        /// </summary>
        private static SecureString MakeSecureString(string text)
        {
            SecureString secure = new SecureString();
            foreach (char c in text)
                secure.AppendChar(c);
            return secure;
        }
    }
}
