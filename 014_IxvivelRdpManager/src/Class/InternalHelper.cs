using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Ixvivel.Common.Settings;
using Ixvivel.Common.SystemEx;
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
    /// fileConfig.xml and a new database, or restores a backup into it; the program then starts
    /// again on that config.
    /// </summary>
    public static class InternalHelper
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Runs the set-up wizard. It returns only by restarting the program, which then finds its
        /// config, or by ending it when the wizard was closed without one.
        /// </summary>
        public static void InitializeApplication()
        {
            using (var wizard = new frmInitWizard())
            {
                wizard.ShowDialog();
            }
            CloseAndRestart(false);
        }

        /// <summary>
        /// Portable mode keeps the data beside the program, so it needs the right to create a
        /// folder there.
        /// </summary>
        public static bool CheckWriteAccess()
        {
            try
            {
                return new UserAccessRights(SettingsBase.CurrentDirectory).CanCreateDirectories;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "CheckWriteAccess failed");
                return false;
            }
        }

        /// <summary>
        /// Writes fileConfig.xml with the SQLite provider, has the database tool create the
        /// database and starts the program on it.
        /// </summary>
        public static void CreateNew(bool portable)
        {
            var configPath = GetConfigPath(portable);
            ApplicationController.WriteFileConfig(Path.Combine(configPath, "fileConfig.xml"),
                new FileConfig { DbProvider = "Ixvivel.RdpManager.Db.SqLite.dll" });
            ApplicationController.CallDbTool(ValidationActions.CreateNew, configPath);
            CloseAndRestart(true);
        }

        /// <summary>
        /// The backup tool restores into the config folder; the program ends meanwhile.
        /// </summary>
        public static void RestoreBackup(bool portable)
        {
            ApplicationController.Restore(GetConfigPath(portable));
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
