/*
 * Abstract base for every connection protocol. Derived classes supply the stored fields and the
 * protocol checks. This class builds the connection's tree node, its context menu and a panel that
 * shows whether the protocol's requirements are met. Menu clicks become ConMgr.StartAction calls
 * with an ActionList entry, so ConMgr must be assigned before menu items are used. The menu,
 * ConMgr and requirements panel are excluded from binary serialization and must be rebuilt or
 * reassigned after loading. The static SaveConfig and LoadConfig persist a per-protocol
 * ProtocolConfig with BinaryFormatter in a .bin file under a portable or per-user folder.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;
using System.Net.Sockets;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using NLog;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
	[Serializable()]
	public abstract class ConnectionBase
	{
#region fields

		[NonSerialized]
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();
		/// <summary>
		/// Set by TvConnectWithCredentials just before the ConnectWithCredentials action starts, so
		/// that action can read the credential picked from the menu; Copy passes the same object to
		/// the copy.
		/// </summary>
		public CredentialBase _connectWithCredentials;
		/// <summary>
		/// Set by TvConnectWithSettins just before the ConnectWithSettings action starts, so that
		/// action can read the chosen settings.
		/// </summary>
		public SettingsBase _connectWithSettings;
		/// <summary>
		/// Optional display override; DisplayText falls back to Name while this is null or empty.
		/// </summary>
		private string _displayText;
		/// <summary>
		/// Not serialized, so it is null after loading until ToTreeNode or InitContextMenu builds a
		/// new menu.
		/// </summary>
		[NonSerialized]
		private ContextMenuStrip _treeContextMenu;
		/// <summary>
		/// Not serialized, so the owner must set ConMgr again on loaded instances before menu
		/// actions run.
		/// </summary>
		[NonSerialized]
		private IConnectionManager _conMgr;
		/// <summary>
		/// Cache filled on the first read of RequirementsInfo; not serialized, so the panel is
		/// built again after loading.
		/// </summary>
		[NonSerialized]
		private UserControl _requirementsInfo;

#endregion
#region Abstracts

		public abstract byte[] GetBinAdditional();
		public abstract void SetBinAdditional(byte[] buffer);

		/// <summary>
		/// Display Name of protocol/Connectiontyp
		/// </summary>
		public abstract string ProtocolName { get; }

		/// <summary>
		/// If a connectiontyp supports sessionmanagement, show the SessionManagement tab in Edit Connection dialog
		/// </summary>
		public abstract bool SessionManagementSupport { get; }

		/// <summary>
		/// Unique ConnectionType Id. (equivalent to an Interface ID -> has to be constant over application runtime and different to any other connectiontyp's)
		/// </summary>
		public abstract Guid Id { get; set; }
		public abstract string Name { get; set; }
		public abstract string Target { get; set; }
		public abstract Guid ConnIcon { get; set; }
		public abstract Color ConnColor { get; set; }
		public abstract Guid Parent { get; set; }
		public abstract Guid SettingsId { get; set; }
		public abstract Guid CredentialsId { get; set; }
		public abstract DateTime LastConnection { get; set; }
		public abstract TimeSpan LastConTime { get; set; }
		public abstract TimeSpan ConTime { get; set; }
		public abstract string LastUser { get; set; }
		public abstract ConnectionAdditionalBase Additional { get; set; }
		/// <summary>
		/// Compared by ConnectionList.GetByType to find an entry of a given protocol.
		/// </summary>
		public abstract Guid ConnectionType { get; }

		[XmlIgnore]
		public abstract ActionListBase ActionList { get; }

		public abstract bool SupportsLogoff { get; }

		/// <summary>
		/// check if all requirements for a protocol are met (f.e. is the mstscax.dll available for rdp connections)
		/// </summary>
		/// <returns></returns>
		public abstract bool CheckProtocolRequirements();


		protected abstract string RequirementsNotFoundText { get; }
		protected abstract string RequirementsFoundText { get; }
		protected abstract string RequirementsHelpLink { get; }

		#endregion
		#region Constructor/Destructor

		protected ConnectionBase(bool supportsReconnect, bool supportsSelfReconnect = false) {
            //default constructor for all protocols
            SupportsReconnect = supportsReconnect;
			// The reconnect flags are stored before InitContextMenu because they decide which
			// reconnect items the menu gets.
			SupportSelfReconnect = supportsSelfReconnect;
			TreeContextMenu = new ContextMenuStrip();

			DefaultAdditional = new DefaultAdditionalList();
			StartAppBefore = new ExternalAppList();
			StartAppAfter = new ExternalAppList();
			// InitContextMenu reads the abstract SupportsLogoff and ActionList, so the derived
			// overrides run before the derived constructor body and must not depend on state that
			// body sets.
			InitContextMenu();
		}

		/// <summary>
		/// The finalizer disposes the menu and drops the extra data and manager references; the
		/// Additional setter called here is the derived override.
		/// </summary>
		~ConnectionBase()
		{
			TreeContextMenu?.Dispose();
			Additional = null;
			ConMgr = null;
		}


#endregion
#region Copy/Clone

		/// <summary>
		/// Activator.CreateInstance needs a public parameterless constructor on the concrete
		/// protocol class; the result gets a fresh Id and otherwise only that constructor's
		/// defaults.
		/// </summary>
		public ConnectionBase CreateEmpty() {
			var instance = (ConnectionBase)Activator.CreateInstance(GetType());
			instance.Id = Guid.NewGuid();
			instance.InitContextMenu();
			return instance;
		}

		/// <summary>
		/// create a copy of the current instance
		/// </summary>
		/// <returns></returns>
		public virtual ConnectionBase Copy()
		{
			// The copy gets a new Id and ReconnectActive false. Additional, DefaultAdditional,
			// ConMgr, the requirements panel and the chosen credential are the same objects as in
			// the source. Sorting, JumpList, IsQuickConnect, TreeStateConnected, DisplayText and
			// the last-connection fields are not copied and keep the new instance's defaults.
			var c = CreateEmpty();
		    try
		    {
                c.Id = Guid.NewGuid();
                c.Name = this.Name;
                c._connectWithCredentials = this._connectWithCredentials;
                c._connectWithSettings = this._connectWithSettings;
                c._requirementsInfo = this._requirementsInfo;
                c.Additional = this.Additional;
                c.ConMgr = this.ConMgr;
                c.ConnColor = this.ConnColor;
                c.ConnIcon = this.ConnIcon;
                c.CredentialsId = this.CredentialsId;
                c.DefaultAdditional = this.DefaultAdditional;
                c.Deleted = this.Deleted;
                c.Parent = this.Parent;
                c.ReconnectActive = false;
                c.SettingsId = this.SettingsId;
                c.SupportsReconnect = this.SupportsReconnect;
                c.SupportSelfReconnect = this.SupportSelfReconnect;
                c.StartAppBefore = this.StartAppBefore;
                c.StartAppAfter = this.StartAppAfter;
                c.Target = this.Target;

                c.Description = this.Description;
                c.DescriptionEx = this.DescriptionEx;
                c.Mac = this.Mac;
            }
		    catch (Exception ex)
		    {
		        // A throwing setter is logged, and the copy is still returned with only the fields
		        // set before the failure.
		        Log.Error(ex, $"Cloning Connection {Name} | {Id} failed!");
            }
			return c;
		}

		#endregion
		#region properties

		//deleted is set to true when Recycle Bin is emptied. The connectiongs is removed from DB but "deleted" stops auto reconnect trying to reconnect a already deleted server
		public bool Deleted { get; set; }
		public bool JumpList{ get; set; }
		public bool ReconnectActive { get; set; }

		public int Sorting { get; set; }



		[XmlIgnore]
		public string DisplayText
		{
			get
			{
				// With no override and Name "Srv01", the text shown is "Srv01".
				return string.IsNullOrEmpty(_displayText) ? Name : _displayText;
			}
			set
			{
				_displayText = value;
			}
		}

		public string Description { get; set; }
		public string DescriptionEx { get; set; }

		public bool TreeStateConnected { get; set; }


		public byte[] GetBinDefaultAdditional()
		{
			// Byte form made by Helper.GetByteArray; SetDefaultAdditional reads it back with
			// Helper.GetClassFromByteArray.
			return Helper.GetByteArray(DefaultAdditional);
		}

		public void SetDefaultAdditional(byte[] buffer)
		{
			DefaultAdditional = (DefaultAdditionalList)Helper.GetClassFromByteArray(buffer);
			// Keeps DefaultAdditional non-null when the helper returns null, so callers such as a
			// DoSearch call need no null check.
			if (DefaultAdditional == null)
				DefaultAdditional = new DefaultAdditionalList();
		}

		[XmlIgnore()]
		public virtual ContextMenuStrip TreeContextMenu
		{
			get
			{
				return _treeContextMenu;
			}
			set
			{
				_treeContextMenu = value;
			}
		}



		public DefaultAdditionalList DefaultAdditional { get; set; }


		/// <summary>
		/// Set by the constructor and Copy, and read by InitContextMenu to choose the reconnect
		/// items.
		/// </summary>
		protected bool SupportsReconnect { get; set; }
		protected bool SupportSelfReconnect { get; set; }


		public ExternalAppList StartAppBefore { get; set; }
		public ExternalAppList StartAppAfter { get; set; }

		public bool IsQuickConnect { get; set; }
		public string Mac { get; set; }


        [XmlIgnore()]
		public IConnectionManager ConMgr
		{
			get
			{
				return _conMgr;
			}
			set
			{
				_conMgr = value;
			}
		}




		#endregion

		#region Methodes

		public virtual UserControl RequirementsInfo
		{
			get
			{
				// Built once on the first read, so the requirements check does not run again on
				// later reads.
				if (_requirementsInfo == null)
					GenerateRequirementsInfo();
				return _requirementsInfo;
			}
		}

		private void GenerateRequirementsInfo()
		{
			// The panel starts in the found state, with the accept icon and the found text at x
			// 30. Only when CheckProtocolRequirements returns false does it switch the icon and
			// text and add a help link below at y 30.
			_requirementsInfo = new UserControl();

			var statusIcon = new PictureBox();
			statusIcon.Image = Images.accept;
			statusIcon.SizeMode = PictureBoxSizeMode.AutoSize;
			statusIcon.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			statusIcon.Location = new Point(10, 10);
			_requirementsInfo.Controls.Add(statusIcon);

			var statusLabel = new Label();
			statusLabel.Text = RequirementsFoundText;
			statusLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			statusLabel.AutoSize = true;
			statusLabel.Location = new Point(30, 10);
			_requirementsInfo.Controls.Add(statusLabel);

			if (!CheckProtocolRequirements())
			{
				statusIcon.Image = Images.logError;
				statusLabel.Text = RequirementsNotFoundText;

				var helpLink = new LinkLabel();
				helpLink.Text = MainLng.strImportantInfos;
				helpLink.LinkClicked += LinkClicked;
				// The link spans the whole text, from start 0 over its full length, and carries
				// RequirementsHelpLink as its data for LinkClicked.
				helpLink.Links.Add(0, helpLink.Text.Length, RequirementsHelpLink);
				helpLink.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				helpLink.AutoSize = true;
				helpLink.Location = new Point(10, 30);
                _requirementsInfo.Controls.Add(helpLink);
			}
		}

		private void LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Process.Start opens the link data through the shell, so a URL opens in the default
			// browser.
			System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
		}

		private static String ProtocolConfigPath
		{
			get
			{
				// A PortableData folder inside CurrentDirectory takes precedence; otherwise the
				// per-user config path joined with the name from GetFileNameString is used.
				var portablePath = Path.Combine(Ixvivel.Common.Settings.SettingsBase.CurrentDirectory, "PortableData");
				var configPath = Path.Combine(Ixvivel.Common.Settings.SettingsBase.ConfigPath(), Ixvivel.Common.Settings.SettingsBase.GetFileNameString(Ixvivel.Common.Settings.SettingsBase.CurrentDirectory));
				if (Directory.Exists(portablePath)) return portablePath;
				return configPath;
			}
		}

		public static bool SaveConfig(String protocolName, ProtocolConfig config)
		{
			try
			{
				// FileMode.Create replaces any earlier file, so protocol "RDP" always rewrites
				// RDP.bin. Any exception, such as a missing folder or a serialization error, is
				// logged and gives false.
				var fs = new FileStream(Path.Combine(ProtocolConfigPath, protocolName + ".bin"), FileMode.Create);
				var bFormatter = new BinaryFormatter();
				bFormatter.Serialize(fs, config);
				fs.Close();
				return true;
			}
			catch (Exception ex)
			{
				Log.Error(ex);
				return false;
			}
		}

		public bool IsPortOpen(int iPort)
		{
			try
			{
				// The TcpClient constructor connects synchronously to Target on that port, so the
				// call blocks until the connect succeeds or fails; the socket is closed at once.
				var tc = new TcpClient(Target, iPort);
				tc.Close();
				return true;
			}
			catch (Exception ex)
			{
				// Any failure, including a refused connection or an unknown host, is logged at
				// Debug level and reported as false.
				Log.Debug(ex, $"Port Check failed! Port -> {iPort} | Host -> {Target}");
				return false;
			}
		}

		public static ProtocolConfig LoadConfig(String protocolName)
		{
			var filePath = Path.Combine(ProtocolConfigPath, protocolName + ".bin");
			// A missing file yields a default ProtocolConfig, and so does a failed deserialization
			// below.
			if (!File.Exists(filePath)) return new ProtocolConfig();

			var fs = new FileStream(filePath, FileMode.Open);
			try
			{
				var bFormatter = new BinaryFormatter();
				// The cast throws when the file holds another type; the catch logs it, and
				// execution falls through to the default config.
				return (ProtocolConfig)bFormatter.Deserialize(fs);
			}
			catch (Exception ex)
			{
				Log.Error(ex);
			}
			finally
			{
				fs.Close();
			}
			return new ProtocolConfig();
		}

		#endregion

		#region TreeNode

		/// <summary>
		/// Generates a standardized treenode based on the information in the connection class
		/// </summary>
		/// <returns>generated Treenode</returns>
		public virtual TreeNode ToTreeNode()
		{
			// "{N}" alone shows just the Name.
			return ToTreeNode("{N}");
		}

		public void ExternalAppCallback(object sender, EventArgs e)
		{
			var menuItem = sender as ToolStripMenuItem;
			if (menuItem == null) 
				return;

			// A menu item named "Remote" starts the app through StartActionRemote, and any other
			// name uses StartAction; an item whose Tag is not an ExternalApp is ignored.
			var remote = menuItem.Name.Equals("Remote");

			var app = menuItem.Tag as ExternalApp;
			if (app == null) 
				return;
			if (remote)
			    ConMgr.StartActionRemote(this, app);
			else
			    ConMgr.StartAction(this, app);
        }

		public virtual TreeNode ToTreeNode(string format)
		{
			// Recreates a menu lost through binary serialization.
			if (TreeContextMenu == null)
				InitContextMenu();

			format = format.Replace("{T}", Target);
			format = format.Replace("{N}", Name);

			// The node's Name holds the Id text and its Tag, set below, holds this instance, which
			// ties the node back to the connection.
			var t = new TreeNode
			{
				Name = Id.ToString(),
				ToolTipText = Description
			};
			// A deleted connection shows in brackets and gray with the shared deleted icon, so
			// "Web" becomes "[Web]".
			if (Deleted)
			{
				format = string.Format("[{0}]", format);
				t.SelectedImageKey = IconBase.DeletedConnection.Id.ToString();
				t.ImageKey = IconBase.DeletedConnection.Id.ToString();
				t.ForeColor = Color.Gray;
			}
			else
			{
				// The image keys are ConnIcon Guid strings, so the tree's image list must use
				// those strings as keys.
				t.SelectedImageKey = ConnIcon.ToString();
				t.ImageKey = ConnIcon.ToString();
				t.ForeColor = ConnColor;
			}

			t.ContextMenuStrip = TreeContextMenu;
			t.Text = format;
			t.Tag = this;
			return t;
		}

		#endregion
		#region general menu callbacks

		public void UpdateServerLog()
		{
			// Unlike the menu handlers, this does nothing when ConMgr is not set.
			if (ConMgr != null)
				ConMgr.CreateConnectionLogEntry(this);
		}




		protected void InitContextMenu() {
			// Each call builds a new menu and replaces the previous one; the order of the Add
			// calls is the order the items appear in.
			TreeContextMenu = new ContextMenuStrip();
			ToolStripMenuItem tsi;

			tsi = new ToolStripMenuItem(MainLng.strConnect, Images.connect);
			tsi.Click += (TvConnect);
			TreeContextMenu.Items.Add(tsi);

			tsi = new ToolStripMenuItem(MainLng.strDisconnect, Images.disconnect);
			tsi.Click += (TvDisconnect);
			TreeContextMenu.Items.Add(tsi);

			if (SupportsLogoff)
			{
				tsi = new ToolStripMenuItem(Protocol.rdpStrLogoff, Images.user_red);
				tsi.Click += (TvLogoffSession);
				// Only this top-level item gets a Name, the text of ActionList.Logoff.
				tsi.Name = ActionList.Logoff.ToString();
				TreeContextMenu.Items.Add(tsi);
			}

			tsi = new ToolStripMenuItem(MainLng.strReconnect, Images.refresh);
			tsi.Click += (TvReconnect);
			TreeContextMenu.Items.Add(tsi);

			tsi = new ToolStripMenuItem(MainLng.strEdit, Images.edit);
			tsi.Click += (TvEdit);
			TreeContextMenu.Items.Add(tsi);

			tsi = new ToolStripMenuItem(MainLng.strDelete, Images.delete);
			tsi.Click += (TvRemoveConnection);
			TreeContextMenu.Items.Add(tsi);

			tsi = new ToolStripMenuItem(MainLng.strCopy, Images.page_copy);
			tsi.Click += (TvCopyConnection);
			TreeContextMenu.Items.Add(tsi);

			tsi = new ToolStripMenuItem(MainLng.strPing, Images.pingTarget);
			tsi.Click += (TvPingTarget);
			TreeContextMenu.Items.Add(tsi);

			// SupportsReconnect wins: with both flags true only the on/off pair appears, and with
			// only SupportSelfReconnect a single start item maps to SelfReconnect.
			if (SupportsReconnect) { 
				tsi = new ToolStripMenuItem(MainLng.strReconnectOn, Images.reconnectStart);
				tsi.Click += (TvReconnectOn);
				TreeContextMenu.Items.Add(tsi);

				tsi = new ToolStripMenuItem(MainLng.strReconnectOff, Images.reconnectStop);
				tsi.Click += (TvReconnectOff);
				TreeContextMenu.Items.Add(tsi);
			}
			else if (SupportSelfReconnect)
			{
				tsi = new ToolStripMenuItem(MainLng.strReconnectOn, Images.reconnectStart);
				tsi.Click += (TvSelfReconnect);
				TreeContextMenu.Items.Add(tsi);
			}
			var tssAdditional = new ToolStripMenuItem(MainLng.strContextAdditional, Images.menu_16);
			// The submenu is tagged with Consts.IdContextAdditional and holds the WOL and
			// connection Id items.
			tssAdditional.Tag = Consts.IdContextAdditional;
			TreeContextMenu.Items.Add(tssAdditional);

			var tsmi = new ToolStripMenuItem(MainLng.strWOL, Images.network_adapter_16);
			tsmi.Click += (TvStartWol);
			tssAdditional.DropDownItems.Add(tsmi);

			tsmi = new ToolStripMenuItem(MainLng.strConnectionId, Images.serverKey);
			tsmi.Click += (TvConnectionId);
			tssAdditional.DropDownItems.Add(tsmi);

			// The sort item has no click handler of its own; its two children move the node up or
			// down.
			tsi = new ToolStripMenuItem(MainLng.strSort, Images.arrow_switch);
			TreeContextMenu.Items.Add(tsi);

			tsmi = new ToolStripMenuItem(MainLng.strMoveUp, Images.arrow_up);
			tsmi.Click += (TvMoveUp);
			tsi.DropDownItems.Add(tsmi);

			tsmi = new ToolStripMenuItem(MainLng.strMoveDown, Images.arrow_down);
			tsmi.Click += (TvMoveDown);
			tsi.DropDownItems.Add(tsmi);
		}

		/// <summary>
		/// Used by menu items whose Tag is a CredentialBase; other senders or tags are ignored. The
		/// credential is stored before StartAction so that the ConnectWithCredentials action finds
		/// it.
		/// </summary>
		public void TvConnectWithCredentials(object sender, EventArgs eventArgs)
		{
			var mi = sender as ToolStripMenuItem;
			if (mi == null) return;

			var c = mi.Tag as CredentialBase;
			if (c == null) return;

			_connectWithCredentials = c;

			ConMgr.StartAction(this, ActionList.ConnectWithCredentials);
		}

		/// <summary>
		/// Same pattern for a SettingsBase tag, stored in _connectWithSettings before
		/// ConnectWithSettings starts.
		/// </summary>
		public void TvConnectWithSettins(object sender, EventArgs eventArgs)
		{
			var mi = sender as ToolStripMenuItem;
			if (mi == null) return;

			var s = mi.Tag as SettingsBase;
			if (s == null) return;

			_connectWithSettings = s;

			ConMgr.StartAction(this, ActionList.ConnectWithSettings);
		}

		private void TvMoveDown(object sender, EventArgs e)
		{
			// This and each handler below pass one ActionList entry with this connection to
			// ConMgr, and a null ConMgr throws NullReferenceException.
			ConMgr.StartAction(this, ActionList.MoveTreeDown);
		}

		private void TvMoveUp(object sender, EventArgs e)
		{
			ConMgr.StartAction(this, ActionList.MoveTreeUp);
		}

		private void TvCopyConnection(object sender, EventArgs e)
		{
			ConMgr.StartAction(this, ActionList.CopyConnection);
		}

		private void TvConnect(object sender, EventArgs eventArgs)
		{
			ConMgr.StartAction(this, ActionList.Connect);
		}

		private void TvDisconnect(object sender, EventArgs eventArgs)
		{
			ConMgr.StartAction(this, ActionList.Disconnect);
		}

		private void TvLogoffSession(object sender, EventArgs eventArgs)
		{
			ConMgr.StartAction(this, ActionList.Logoff);
		}

		private void TvReconnect(object sender, EventArgs eventArgs)
		{
			ConMgr.StartAction(this, ActionList.Reconnect);
		}

		private void TvPingTarget(object sender, EventArgs eventArgs)
		{
			ConMgr.StartAction(this, ActionList.PingTarget);
		}

	

		private void TvConnectionId(object sender, EventArgs eventArgs)
		{
			ConMgr.StartAction(this, ActionList.ConnectionId);
		}

		private void TvEdit(object sender, EventArgs eventArgs)
		{
			ConMgr.StartAction(this, ActionList.Edit);
		}

		private void TvRemoveConnection(object sender, EventArgs eventArgs)
		{
			ConMgr.StartAction(this, ActionList.DeleteConnection);
		}

		private void TvReconnectOn(object sender, EventArgs eventArgs)
		{
			ConMgr.StartAction(this, ActionList.StartReconnect);
		}

		private void TvReconnectOff(object sender, EventArgs eventArgs)
		{
			ConMgr.StartAction(this, ActionList.StopReconnect);
		}

		private void TvSelfReconnect(object sender, EventArgs e)
		{
			ConMgr.StartAction(this, ActionList.SelfReconnect);
		}

		private void TvStartWol(object sender, EventArgs e) 
		{
			ConMgr.StartAction(this, ActionList.WOL);
		}

		#endregion
	}
}
