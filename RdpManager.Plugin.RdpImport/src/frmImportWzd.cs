/*
 * Imports .rdp files as connections into a folder chosen by the user, through a three-page wizard.
 * Files are gathered from a file dialog, a folder scan or drag and drop into a checked list, and
 * committing the first page copies the checked paths into _importList. Entering the import page
 * starts a BackgroundWorker that reads each file line by line. It takes the target from the "full
 * address" line and, if the checkbox is set, maps the other known keys onto RdpSettings before
 * saving through the host's GuiManagerMain. Progress messages fill the log and the progress bar,
 * cancelling during a run only asks the worker to stop, and finishing closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using AeroWizard;
using Ixvivel.Common.SystemEx;
using Ixvivel.RdpManager.Interface.DbObjects;
using RdpManager.Plugin.RdpImport.Properties;
using Ixvivel.RdpManager.Protocol.Rdp;

namespace RdpManager.Plugin.RdpImport {
  public partial class frmImportWzd : Form {
    /// <summary>
    /// Snapshot of the checked file paths, rebuilt on each commit of the choose page and read by
    /// DoImport on the worker thread.
    /// </summary>
    private List<string> _importList;
    private BackgroundWorker _importWorker;
    /// <summary>
    /// Host plugin object; its GuiManagerMain supplies folders and help, and creates and saves
    /// connections and settings.
    /// </summary>
    private readonly RdpImport _importCtrl;

    public frmImportWzd(RdpImport importCtrl) {
      _importCtrl = importCtrl;
      // InitializeComponent must run first, because InitDesign and InitForm use the controls it
      // creates.
      InitializeComponent();
      InitDesign();
      InitForm();
    }

    private void InitDesign() {
      Text = "RDP Import";
      Icon = Resources.server_go_ico;
      wizardCtrl.Title = @"RDP-Import";
      wizardCtrl.TitleIcon = Resources.server_go_ico;
    }

    private void InitForm() {
      // Display and value members name the folder's Name and Id; StartImport later casts the
      // selected Id to Guid, so Id must be a Guid.
      cmbFolders.DataSource = _importCtrl.GuiManagerMain.GetAllFoldersFromDb();
      cmbFolders.DisplayMember = "Name";
      cmbFolders.ValueMember = "Id";

      KeyDown += HelpKeyDown;
      // KeyPreview lets the form see F1 before the focused control handles it.
      KeyPreview = true;
    }

    private void HelpKeyDown(object sender, KeyEventArgs e) {
      if(e.KeyCode == Keys.F1)
        _importCtrl.GuiManagerMain.OpenHelp(22);
    }

    private void wzPageTarget_Commit(object sender, WizardPageConfirmEventArgs e) {
      // This worker is never started; StartImport replaces it with a fully wired instance, and
      // WzdMainCancelling only checks whether the current instance is busy.
      _importWorker = new BackgroundWorker();
    }

    private void wzPageImport_Initialize(object sender, WizardPageInitEventArgs e) {
      StartImport();
    }

    private void StartImport() {
      // With no folder selected, for example when the database has no folders, the wizard steps
      // back to the target page instead of importing.
      if(cmbFolders.SelectedValue == null) {
        wizardCtrl.PreviousPage();
        return;
      }

      WorkerArgs workArgs = new WorkerArgs();
      workArgs.ImportSettings = chkImportSettings.Checked;
      workArgs.Folder = (Guid)cmbFolders.SelectedValue;

      _importWorker = new BackgroundWorker();
      _importWorker.DoWork += DoImport;
      _importWorker.WorkerReportsProgress = true;
      _importWorker.WorkerSupportsCancellation = true;
      _importWorker.ProgressChanged += ImportProgressChanged;
      _importWorker.RunWorkerCompleted += ImportCompleted;
      // WorkerArgs carries the UI values into DoImport, because the worker thread reads no
      // controls directly.
      _importWorker.RunWorkerAsync(workArgs);
    }

    private void ImportCompleted(object sender, RunWorkerCompletedEventArgs e) {
      if(e.Error != null) {
        importLog.Items.Add(string.Format("{0} - {1}", DateTime.Now, e.Error.Message));
        importLog.SelectedIndex = importLog.Items.Count - 1;
        MessageBox.Show(this, e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      // Next is enabled whether the run succeeded, failed or was cancelled, so the user can always
      // finish the wizard.
      wzPageImport.AllowNext = true;
    }

    private void DoImport(object sender, DoWorkEventArgs e) {
      Guid defaultProtocol = new Guid("{604B598C-A359-4cd0-81FD-96298ABB962D}");
      WorkerArgs workArgs = (WorkerArgs)e.Argument;

      // An empty selection returns without any progress report; ImportCompleted still runs and
      // enables finishing.
      if(_importList.Count == 0)
        return;

      // Integer division: 3 files give a step of 33, so the bar reaches 99 before the final report
      // sets it to 100. With more than 100 files the step is 0, and the bar stays put until the
      // end.
      int progressStep = 100 / _importList.Count;
      int progressPercentage = 0;

      foreach (string actItem in _importList) {
        // Cancellation is checked only between files, so the file already being processed is
        // finished and saved first.
        if (_importWorker.CancellationPending) {
          _importWorker.ReportProgress(100, Resources.strImportAbort);
          return;
        }
        

        FileInfo actFile = new FileInfo(actItem);
        if(actFile.Exists) {
          _importWorker.ReportProgress(progressPercentage, String.Format(Resources.strCreateConnection, actItem));

          RdpSettingsBase binSettingsBase = new RdpSettingsBase();
          RdpSettings binSettings = new RdpSettings();

          // The host builds and saves connections with their menus and tree nodes, which belong
          // to the UI thread, so those calls go through Invoke.
          ConnectionBase conn = (ConnectionBase)Invoke(new Func<ConnectionBase>(() => _importCtrl.GuiManagerMain.CreateConnectionByType(defaultProtocol)));
          // Strips the extension to form the connection name, for example "srv01.rdp" becomes
          // "srv01".
          conn.Name = actFile.Name.Replace(actFile.Extension, String.Empty);

          using (StreamReader sReader = new StreamReader(actFile.FullName)) {
            while(sReader.Peek() >= 0) {
              string tempLine = sReader.ReadLine();

              if(tempLine != null) {
                // Prefixes are matched case-sensitively at the start of the line; the value after
                // the prefix is trimmed and becomes the connection target.
                if(tempLine.StartsWith("full address:s:")) {
                  tempLine = tempLine.Replace("full address:s:", string.Empty);
                  conn.Target = tempLine.Trim();
                }

                // Each key below is recognised by its exact prefix, the prefix is stripped, and
                // the rest is passed to the converter. Keys that never appear leave the freshly
                // constructed RdpSettings defaults in place.
                if(workArgs.ImportSettings) {
                  if(tempLine.StartsWith("redirectprinters:i:")) {
                    tempLine = tempLine.Replace(@"redirectprinters:i:", String.Empty);
                    binSettings.Printer = ConvertEx.IntToBool(tempLine);
                  }

                  if(tempLine.StartsWith("redirectsmartcards:i:")) {
                    tempLine = tempLine.Replace(@"redirectsmartcards:i:", String.Empty);
                    binSettings.Smartcards = ConvertEx.IntToBool(tempLine);
                  }

                  if(tempLine.StartsWith("redirectclipboard:i:")) {
                    tempLine = tempLine.Replace(@"redirectclipboard:i:", String.Empty);
                    binSettings.Clipboard = ConvertEx.IntToBool(tempLine);
                  }

                  if(tempLine.StartsWith("disable wallpaper:i:")) {
                    tempLine = tempLine.Replace(@"disable wallpaper:i:", String.Empty);
                    // Invertierte Abbildung
                    binSettings.BackgroundPicture = !ConvertEx.IntToBool(tempLine);
                  }

                  if(tempLine.StartsWith("disable full window drag:i:")) {
                    tempLine = tempLine.Replace(@"disable full window drag:i:", String.Empty);
                    // Invertierte Abbildung
                    binSettings.ShowWindowContentsWhileDragging = !ConvertEx.IntToBool(tempLine);
                  }

                  if(tempLine.StartsWith("disable menu anims:i:")) {
                    tempLine = tempLine.Replace(@"disable menu anims:i:", String.Empty);
                    // Invertierte Abbildung
                    binSettings.MenuAndWindowAnimation = !ConvertEx.IntToBool(tempLine);
                  }

                  if(tempLine.StartsWith("allow font smoothing:i:")) {
                    tempLine = tempLine.Replace("allow font smoothing:i:", String.Empty);
                    binSettings.FontSmoothing = ConvertEx.IntToBool(tempLine);
                  }

                  if(tempLine.StartsWith("disable themes:i:")) {
                    tempLine = tempLine.Replace(@"disable themes:i:", String.Empty);
                    // Invertierte Abbildung
                    binSettings.VisualStyles = !ConvertEx.IntToBool(tempLine);
                  }

                  if(tempLine.StartsWith("bitmapcachepersistenable:i:")) {
                    tempLine = tempLine.Replace(@"bitmapcachepersistenable:i:", String.Empty);
                    binSettings.BitmapCaching = ConvertEx.IntToBool(tempLine);
                  }

                  if(tempLine.StartsWith("connect to console:i:")) {
                    tempLine = tempLine.Replace(@"connect to console:i:", String.Empty);
                    binSettings.Console = ConvertEx.IntToBool(tempLine);
                  }

                  if(tempLine.StartsWith("redirectdrives:i:")) {
                    tempLine = tempLine.Replace(@"redirectdrives:i:", String.Empty);
                    binSettings.LocalDrives.AllDrives = ConvertEx.IntToBool(tempLine);
                  }

                  if(tempLine.StartsWith("networkautodetect:i:")) {
                    tempLine = tempLine.Replace(@"networkautodetect:i:", String.Empty);
                    binSettings.AutoQuality = ConvertEx.IntToBool(tempLine);
                  }

                  if(tempLine.StartsWith("keyboardhook:i:")) {
                    tempLine = tempLine.Replace(@"keyboardhook:i:", String.Empty);
                    // A value that is not an integer makes int.Parse throw, which ends the whole
                    // run and reaches ImportCompleted as e.Error. Integers other than 0 to 2 leave
                    // Shortcuts unchanged.
                    switch (int.Parse(tempLine)) {
                      case 0:
                        binSettings.Shortcuts = RdpShortcutMode.Inactive;
                        break;
                      case 1:
                        binSettings.Shortcuts = RdpShortcutMode.LocalMachine;
                        break;
                      case 2:
                        binSettings.Shortcuts = RdpShortcutMode.RemoteMachine;
                        break;
                    }
                  }

                  if(tempLine.StartsWith("gatewayhostname:s:")) {
                    tempLine = tempLine.Replace(@"gatewayhostname:s:", String.Empty);
                    binSettings.GwServer = tempLine;
                  }

                  if(tempLine.StartsWith("gatewayusagemethod:i:")) {
                    tempLine = tempLine.Replace(@"gatewayusagemethod:i:", String.Empty);
                    // Maps the numeric usage method 0 to 4 onto the gateway enum in order; any
                    // other integer leaves GwType unchanged.
                    switch (int.Parse(tempLine)) {
                      case 0:
                        binSettings.GwType = RdpGatewayType.TSC_PROXY_MODE_NONE_DIRECT;
                        break;
                      case 1:
                        binSettings.GwType = RdpGatewayType.TSC_PROXY_MODE_DIRECT;
                        break;
                      case 2:
                        binSettings.GwType = RdpGatewayType.TSC_PROXY_MODE_DETECT;
                        break;
                      case 3:
                        binSettings.GwType = RdpGatewayType.TSC_PROXY_MODE_DEFAULT;
                        break;
                      case 4:
                        binSettings.GwType = RdpGatewayType.TSC_PROXY_MODE_NONE_DETECT;
                        break;
                    }
                  }

                  if(tempLine.StartsWith("gatewayhostname:s:")) {
                    tempLine = tempLine.Replace(@"gatewayhostname:s:", String.Empty);
                    binSettings.GwServer = tempLine;
                  }

                }
              }
            }
          }

          // A settings record is saved and linked only when settings import is on; otherwise the
          // connection keeps whatever SettingsId the host gave it.
          if (workArgs.ImportSettings) {
            binSettingsBase.BinarySettings = binSettings;
            conn.SettingsId = _importCtrl.GuiManagerMain.SaveOrUpdateSetting(binSettingsBase, false);
          }

          conn.Parent = workArgs.Folder;
          Invoke(new Action(() => _importCtrl.GuiManagerMain.SaveOrUpdateConnection(conn, true, true)));
          
          // The progress step is added only for files that exist, so files that are missing do not
          // advance the bar.
          progressPercentage += progressStep;
          _importWorker.ReportProgress(progressPercentage, Resources.strConnectionSaved);
        } else
          _importWorker.ReportProgress(progressPercentage, String.Format("Datei nicht gefunden: {0}", actItem));
      }

      _importWorker.ReportProgress(100, Resources.strImportDone);
    }

    /// <summary>
    /// Runs on the UI thread, because the worker was started from the UI. A value of 0 is skipped
    /// so that early messages do not reset the bar, and selecting the last entry scrolls the log to
    /// it.
    /// </summary>
    private void ImportProgressChanged(object sender, ProgressChangedEventArgs e) {
      importLog.Items.Add(string.Format("{0} - {1}", DateTime.Now, e.UserState));

      if(e.ProgressPercentage > 0)
        importProgress.Value = e.ProgressPercentage;

      importLog.SelectedIndex = importLog.Items.Count - 1;
    }

    private void btnChooseFiles_Click(object sender, EventArgs e) {
      // Each chosen file is added and checked; there is no duplicate check, so a file added twice
      // is imported twice.
      if(openFiles.ShowDialog() == DialogResult.OK) {
        foreach (string actFile in openFiles.FileNames) {
          listFiles.Items.Add(actFile);
          listFiles.SetItemChecked(listFiles.Items.Count - 1, true); ;
        }
      }
    }

    private void btnChooseFolder_Click(object sender, EventArgs e) {
      if(folderBrowser.ShowDialog() == DialogResult.OK) {
        // Only the top level of the chosen folder is searched, not its subfolders.
        string[] rdpFiles = Directory.GetFiles(folderBrowser.SelectedPath, "*.rdp");

        foreach (string actFile in rdpFiles) {
          listFiles.Items.Add(actFile);
          listFiles.SetItemChecked(listFiles.Items.Count - 1, true); ;
        }
      }
    }

    private void btnClear_Click(object sender, EventArgs e) {
      listFiles.Items.Clear();
    }

    private void listFiles_DragDrop(object sender, DragEventArgs e) {
      string[] dropItems = (string[])e.Data.GetData(DataFormats.FileDrop, false);

      foreach (string actItem in dropItems) {
        // The extension test is case-sensitive for these two spellings, so a name ending in ".Rdp"
        // is ignored.
        if(actItem.EndsWith(".rdp") || actItem.EndsWith(".RDP")) {
          listFiles.Items.Add(actItem);
          listFiles.SetItemChecked(listFiles.Items.Count - 1, true); ;
        }
      }
    }

    private void listFiles_DragEnter(object sender, DragEventArgs e) {
      // The copy effect is offered for any file drop; filtering by extension happens only in
      // DragDrop.
      if (e.Data.GetDataPresent(DataFormats.FileDrop))
        e.Effect = DragDropEffects.Copy;
      else
        e.Effect = DragDropEffects.None;
    }

    private void wzPageChoose_Commit(object sender, WizardPageConfirmEventArgs e) {
      _importList = new List<string>();

      // Only checked entries are taken, so files the user unchecks stay in the list but are not
      // imported.
      foreach (object actItem in listFiles.CheckedItems) {
        _importList.Add(actItem.ToString());
      }

      // Neue Liste binden
      listTargets.DataSource = null;
      // Clearing the DataSource first forces the ListBox to rebind, even if it was bound to an
      // earlier list.
      listTargets.DataSource = _importList;
    }

    private void WzdMainCancelling(object sender, CancelEventArgs e) {
      // While a run is active, Cancel keeps the wizard open and only requests a stop; DoImport
      // then logs the abort before the next file. When no run is active, the form closes.
      if(_importWorker != null && _importWorker.IsBusy) {
        e.Cancel = true;
        _importWorker.CancelAsync();
      } else
        Close();
    }

    private void wizardCtrl_Finished(object sender, EventArgs e) {
      Close();
    }
  }
}
