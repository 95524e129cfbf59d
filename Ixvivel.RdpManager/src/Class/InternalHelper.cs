using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Ixvivel.Common.Settings;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Forms;
using Ixvivel.RdpManager.Interface.DbObjects;
using SettingsBase = Ixvivel.Common.Settings.SettingsBase;
using Ixvivel.RdpManager.Resources;
using NLog;

namespace Ixvivel.RdpManager.Class
{
    /// <summary>
    /// First run of the program: the set-up wizard (frmInitWizard) creates the config folder with
    /// fileConfig.xml and a new database, and the start goes on with it; or it restores a backup
    /// into it, and the program starts again on that config.
    /// </summary>
    public static class InternalHelper
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private static frmInitWizard _wizard;

        /// <summary>
        /// Runs the set-up wizard. It returns when a new config was created, and ends the program
        /// when the wizard was closed without one.
        /// </summary>
        public static void InitializeApplication()
        {
            using (_wizard = new frmInitWizard())
            {
                if (_wizard.ShowDialog() == DialogResult.OK)
                    return;
            }
            CloseAndRestart(false);
        }

        /// <summary>
        /// Portable mode keeps the data beside the program, so it needs the right to create a
        /// folder there; a trial folder shows whether it has it.
        /// </summary>
        public static bool CheckWriteAccess()
        {
            var trialDir = Path.Combine(SettingsBase.CurrentDirectory, Guid.NewGuid().ToString());
            try
            {
                Directory.CreateDirectory(trialDir);
                Directory.Delete(trialDir);
                return true;
            }
            catch (Exception ex)
            {
                Log.Info(ex, "No write access to the program folder");
                return false;
            }
        }

        /// <summary>
        /// Writes fileConfig.xml with the SQLite provider, has the database tool create the
        /// database and closes the wizard, so the start goes on with them.
        /// </summary>
        public static void CreateNew(bool portable)
        {
            var configPath = GetConfigPath(portable);
            ApplicationController.WriteFileConfig(Path.Combine(configPath, "fileConfig.xml"),
                new FileConfig { DbProvider = "Ixvivel.RdpManager.Db.SqLite.dll" });
            ApplicationController.CallDbTool(ValidationActions.CreateNew, configPath);
            _wizard.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The backup tool restores into the config folder; the wizard waits for it and then
        /// starts the program again on that config.
        /// </summary>
        public static void RestoreBackup(bool portable)
        {
            var toolPath = Path.Combine(SettingsBase.CurrentDirectory, Consts.PathBackupRestoreTool);
            if (File.Exists(toolPath))
                Process.Start(toolPath, $"/targetPath:\"{GetConfigPath(portable)}\" /mode:Restore").WaitForExit();
        }

        /// <summary>
        /// Ends the program; with restart it starts again first.
        /// </summary>
        public static void CloseAndRestart(bool restart)
        {
            if (restart)
                Process.Start(Path.Combine(Application.StartupPath, Consts.RdpManagerExeName));
            Environment.Exit(0);
        }

        /// <summary>
        /// The folder the program reads its config from (ApplicationController.LoadFileSettings),
        /// created when missing.
        /// </summary>
        private static string GetConfigPath(bool portable)
        {
            var configPath = portable
                ? Path.Combine(SettingsBase.CurrentDirectory, "PortableData")
                : Path.Combine(SettingsBase.ConfigPath(), SettingsBase.GetFileNameString(SettingsBase.CurrentDirectory));
            Directory.CreateDirectory(configPath);
            return configPath;
        }
    }
}
