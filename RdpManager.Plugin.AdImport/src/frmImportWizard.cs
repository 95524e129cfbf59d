/*
 * Runs a five-page wizard that reads an LDAP directory, lets the user pick a container, tick
 * computer objects below it, and creates one connection per ticked computer in a chosen folder
 * with a chosen protocol. Control moves through the wizard's page events. Opening the container
 * page builds the tree, and selecting a node sets _currentOu. Opening the computer page walks that
 * subtree, the next page copies the ticked names into _importList, and opening the last page
 * starts a BackgroundWorker that creates and saves the connections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.SystemEx;
using Ixvivel.RdpManager.Interface.DbObjects;
using RdpManager.Plugin.AdImport.Properties;

namespace RdpManager.Plugin.AdImport
{
    public partial class frmImportWizard : Form
    {
        /// <summary>
        /// Only its GuiManagerMain is used: for protocols, folders, help, and creating and saving
        /// connections.
        /// </summary>
        private readonly AdImport _importCtrl;
        /// <summary>
        /// Set on every tree selection and read by ChooseOuCommit and WpChoosePcInit; null until a
        /// node is selected.
        /// </summary>
        private DirectoryEntry _currentOu;
        /// <summary>
        /// Filled on the UI thread when the start-import page opens, then read by DoImport on the
        /// worker thread.
        /// </summary>
        private List<string> _importList;
        /// <summary>
        /// Stays null until the first import starts, and WzdMainCancelling reads null as no import
        /// running.
        /// </summary>
        private BackgroundWorker _importWorker;


        /// <summary>
        /// InitializeComponent must run first, because InitDesign and InitForm use the controls it
        /// creates.
        /// </summary>
        public frmImportWizard(AdImport importCtrl)
        {
            _importCtrl = importCtrl;
            InitializeComponent();
            InitDesign();
            InitForm();
        }

        private void InitDesign()
        {
            wzdMain.TitleIcon = Resources.Ico_book_addresses;
            // Prefills the directory field with the local computer's domain name.
            txtAd.Text = IPGlobalProperties.GetIPGlobalProperties().DomainName;
        }

        private void InitForm()
        {
            tvOu.AfterSelect += AfterOuSelect;
            wzChooseOu.Commit += ChooseOuCommit;
            wpChoosePc.Initialize += WpChoosePcInit;
            wpChoosePc.Commit += WpChoosePcCommit;
            wzPageStartImport.Initialize += WzStartImportInit;
            wzImport.Initialize += WzImportInit;

            // SelectedValue then yields ConnectionType and Id, which StartImport casts to Guid.
            cmbConnectionType.DataSource = _importCtrl.GuiManagerMain.GetAvailableProtocols();
            cmbConnectionType.DisplayMember = "ProtocolName";
            cmbConnectionType.ValueMember = "ConnectionType";
            cmbFolders.DataSource = _importCtrl.GuiManagerMain.GetAllFoldersFromDb();
            cmbFolders.DisplayMember = "Name";
            cmbFolders.ValueMember = "Id";

            KeyDown += HelpKeyDown;
            // Lets F1 reach the form even when a child control has the focus.
            KeyPreview = true;
        }

        private void HelpKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                _importCtrl.GuiManagerMain.OpenHelp(16);
            }
        }

        /// <summary>
        /// Shows only the root and its direct container-type children, each node's Tag holding its
        /// DirectoryEntry; deeper levels are loaded by AfterOuSelect.
        /// </summary>
        private void GetAdInfo()
        {
            tvOu.Nodes.Clear();
            tvOu.BeginUpdate();
            var ad = new DirectoryEntry(string.Format("LDAP://{0}", txtAd.Text));
            if (!chkCurrentCreds.Checked)
            {
                // With the checkbox cleared, the first entry is replaced by one that binds with
                // the typed user name and password.
                ad = new DirectoryEntry(string.Format("LDAP://{0}", txtAd.Text), txtUser.Text, txtPassword.Text);
            }
            try
            {
                // Reading Name and Children is what contacts the server, so bind and credential
                // errors are raised inside the try.
                var root = new TreeNode(ad.Name);
                root.Tag = ad;
                foreach (DirectoryEntry child in ad.Children)
                {
                    if (child.SchemaClassName.Equals("builtinDomain") || child.SchemaClassName.Equals("container") || child.SchemaClassName.Equals("organizationalUnit"))
                    {
                        root.Nodes.Add(child.Name).Tag = child;
                    }
                }
                tvOu.Nodes.Add(root);
                root.Expand();
                tvOu.EndUpdate();
            }
            catch (Exception ex)
            {
                // EndUpdate runs on both paths, so the tree always resumes drawing.
                tvOu.EndUpdate();
                MessageBoxEx.Show(this, Resources.msgBoxBodyAdImport, Resources.msgBoxTitleAdImport, ex.Message);
                // Sends the user back to the credentials page to correct the input.
                wzdMain.PreviousPage();
            }
        }

        /// <summary>
        /// Walks the whole subtree below the chosen node. "CN=PC01" (or "cn=PC01", as servers other
        /// than AD write it) is listed as "PC01", and that text becomes both the connection name
        /// and the default target.
        /// </summary>
        private void AddPcs(DirectoryEntry root)
        {
            foreach (DirectoryEntry child in root.Children)
            {
                // Only computer objects are listed, but recursion below still goes into every
                // child.
                if (child.SchemaClassName.Equals("computer"))
                {
                    var name = child.Name;
                    if (name.StartsWith("CN=", StringComparison.OrdinalIgnoreCase))
                    {
                        name = name.Remove(0, "CN=".Length);
                    }
                    choosePcList.Items.Add(name);
                }
                if (child.Children != null)
                {
                    AddPcs(child);
                }
            }
        }

        private void StartImport()
        {
            // Stops and steps back when either list has no selection, because the Guid casts below
            // need a value.
            if (cmbConnectionType.SelectedValue == null || cmbFolders.SelectedValue == null)
            {
                MessageBoxEx.Show(this, Resources.strMissingInformation, Resources.msgBoxTitleAdImport, Resources.strFolderOrConnTypeMissing);
                wzdMain.PreviousPage();
                return;
            }
            // Values are copied into WorkerArgs here on the UI thread, so the worker does not read
            // controls.
            var args = new WorkerArgs();
            args.ConnType = (Guid)cmbConnectionType.SelectedValue;
            args.Folder = (Guid)cmbFolders.SelectedValue;
            args.GetIp = chkIpAsTarget.Checked;
            args.AdName = txtAd.Text;
            args.UseFqdn = chkUseFqdn.Checked;
            // A new worker is made per run, and its ProgressChanged is raised on the UI thread
            // that started it.
            _importWorker = new BackgroundWorker();
            _importWorker.DoWork += DoImport;
            _importWorker.WorkerReportsProgress = true;
            _importWorker.WorkerSupportsCancellation = true;
            _importWorker.ProgressChanged += ImportProgressChanged;
            _importWorker.RunWorkerAsync(args);
        }

        private void ChkCurrentCredsCheckedChanged(object sender, EventArgs e)
        {
            txtUser.Enabled = !chkCurrentCreds.Checked;
            txtPassword.Enabled = !chkCurrentCreds.Checked;
        }

        private void WzChooseOuInitialize(object sender, AeroWizard.WizardPageInitEventArgs e)
        {
            GetAdInfo();
        }
        /// <summary>
        /// Loads one level of child containers the first time a node without children is selected.
        /// A node that already has children is not queried again, while a node with no container
        /// children is queried on every selection.
        /// </summary>
        private void AfterOuSelect(object sender, TreeViewEventArgs e)
        {
            // Set before the checks, so a node without a DirectoryEntry tag clears the selection.
            _currentOu = e.Node.Tag as DirectoryEntry;
            if (e.Node.Nodes.Count == 0)
            {
                if (_currentOu == null)
                    return;
                if (_currentOu.Children == null)
                    return;
                foreach (DirectoryEntry child in _currentOu.Children)
                {
                    if (child.SchemaClassName.Equals("builtinDomain") || child.SchemaClassName.Equals("container") || child.SchemaClassName.Equals("organizationalUnit"))
                    {
                        e.Node.Nodes.Add(child.Name).Tag = child;
                    }
                }
            }
        }
        private void ChooseOuCommit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            e.Cancel = (_currentOu == null);
        }
        private void WpChoosePcInit(object sender, AeroWizard.WizardPageInitEventArgs e)
        {
            // Cleared first so that returning to this page does not list computers twice.
            choosePcList.Items.Clear();
            AddPcs(_currentOu);
        }
        private void WpChoosePcCommit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            if (choosePcList.CheckedItems.Count == 0)
            {
                MessageBoxEx.Show(this, Resources.strMsgBodySelectPc, Resources.strMsgTitleSelectPc, Resources.strMsgMessageSelectPc);
                e.Cancel = true;
            }
        }
        private void BtnSelectAllPcsClick(object sender, EventArgs e)
        {
            for (var i = 0; i < choosePcList.Items.Count; i++)
            {
                choosePcList.SetItemChecked(i, true);
            }
        }
        private void WzImportInit(object sender, AeroWizard.WizardPageInitEventArgs e)
        {
            StartImport();
        }
        /// <summary>
        /// The copied names are shown on this page as the import targets.
        /// </summary>
        private void WzStartImportInit(object sender, AeroWizard.WizardPageInitEventArgs wizardPageInitEventArgs)
        {
            _importList = new List<string>();
            foreach (string item in choosePcList.CheckedItems)
            {
                _importList.Add(item);
            }
            listTargets.DataSource = _importList;
        }

        /// <summary>
        /// Runs on the worker thread. The step uses integer division: 3 computers give 33, so
        /// progress reads 0, 33, 66, 99 and then 100. With more than 100 computers the step is 0,
        /// and the bar stays empty until the final 100.
        /// </summary>
        private void DoImport(object sender, DoWorkEventArgs e)
        {
            var args = (WorkerArgs)e.Argument;
            var progressStep = 100 / _importList.Count;
            var percent = 0;
            foreach (var pc in _importList)
            {
                // Checked once before each computer, so a connection already started is still
                // saved.
                if (_importWorker.CancellationPending)
                {
                    _importWorker.ReportProgress(100, Resources.strImportAbort);
                    return;
                }
                _importWorker.ReportProgress(percent, string.Format(Resources.strCreateConnection, pc));
                // The host builds and saves connections with their menus and tree nodes, which
                // belong to the UI thread, so those calls go through Invoke.
                ConnectionBase conn = (ConnectionBase)Invoke(new Func<ConnectionBase>(() => _importCtrl.GuiManagerMain.CreateConnectionByType(args.ConnType)));
                conn.Name = pc;
                if (args.GetIp)
                {
                    _importWorker.ReportProgress(percent, Resources.strResolveDns);
                    // When resolution returns nothing, the target falls back to the host name
                    // below.
                    conn.Target = OperatingSystemEx.GetIpFromHostname(pc, true);
                    if (string.IsNullOrEmpty(conn.Target))
                    {
                        _importWorker.ReportProgress(percent, Resources.strIPNotFound);
                    }
                    else
                    {
                        _importWorker.ReportProgress(percent, string.Format(Resources.strIpFound, conn.Target));
                    }
                }
                var hostname = pc;
                if (args.UseFqdn)
                {
                    // For example, "PC01" with domain "example.local" becomes
                    // "PC01.example.local".
                    hostname = string.Format("{0}.{1}", pc, args.AdName);
                }
                // The host name is used whenever Target is still empty, whether IP lookup was off
                // or failed.
                if (string.IsNullOrEmpty(conn.Target))
                {
                    conn.Target = hostname;
                }
                conn.Parent = args.Folder;
                Invoke(new Action(() => _importCtrl.GuiManagerMain.SaveOrUpdateConnection(conn, true, true)));
                percent += progressStep;
                _importWorker.ReportProgress(percent, Resources.strConnectionSaved);
            }
            _importWorker.ReportProgress(100, Resources.strImportDone);
        }
        private void ImportProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Selecting the last line scrolls the log along with each message; reports of 0 leave
            // the bar unchanged.
            importLog.Items.Add(string.Format("{0} - {1}", DateTime.Now, e.UserState));
            if(e.ProgressPercentage > 0)
                importProgress.Value = e.ProgressPercentage;
            importLog.SelectedIndex = importLog.Items.Count - 1;
        }

        private void WzdMainFinished(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// While an import runs, the first cancel only asks the worker to stop and keeps the wizard
        /// open; a cancel after it finishes closes the form.
        /// </summary>
        private void WzdMainCancelling(object sender, CancelEventArgs e)
        {
            if (_importWorker != null && _importWorker.IsBusy)
            {
                e.Cancel = true;
                _importWorker.CancelAsync();
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// The two target options exclude each other. Clearing the other box fires its handler,
        /// which returns at once because that box is then unchecked.
        /// </summary>
        private void chkUseFqdn_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkUseFqdn.Checked)
                return;
            if (chkIpAsTarget.Checked)
                chkIpAsTarget.Checked = false;
        }

        private void chkIpAsTarget_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkIpAsTarget.Checked)
                return;
            if (chkUseFqdn.Checked)
                chkUseFqdn.Checked = false;
        }
    }
}
