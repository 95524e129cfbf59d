using System.IO;
using System.Windows.Forms;
using Ixvivel.Common.Settings;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace Ixvivel.Common.Logging
{
    /// <summary>
    /// NLog set-up shared by the programs: one log file per program in the temp folder
    /// </summary>
    public static class LogBase
    {
        /// <summary>
        /// Logs Info and above to GetTempLogFile(), unless an nlog.config beside the program
        /// configures NLog.
        /// </summary>
        public static void ConfigurateNLog(LogConfig config = LogConfig.File)
        {
            if (File.Exists(Path.Combine(Application.StartupPath, "nlog.config")))
                return;

            var loggingConfig = new LoggingConfiguration();
            var fileTarget = new FileTarget
            {
                FileName = GetTempLogFile(),
                CreateDirs = true,
                Layout = "${date} ${level} - ${callsite}: ${message} ${exception:format=message,stacktrace:separator=*}",
                ArchiveEvery = FileArchivePeriod.Day,
                MaxArchiveFiles = 10
            };
            loggingConfig.AddTarget(config.ToString(), fileTarget);
            loggingConfig.LoggingRules.Add(new LoggingRule("*", LogLevel.Info, fileTarget));
            LogManager.Configuration = loggingConfig;
        }

        /// <summary>
        /// The program's log file: %TEMP%\Ixvivel\&lt;program&gt;.log
        /// </summary>
        public static string GetTempLogFile()
        {
            return Path.Combine(SettingsBase.TempPath, Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".log");
        }
    }
}
