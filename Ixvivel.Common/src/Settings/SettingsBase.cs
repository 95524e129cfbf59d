/*
 * Static helpers that find the application's directories and build configuration file names.
 * TempPath and ConfigPath create their folder on first access if it is missing, so callers always
 * get an existing directory. The GetConfigPathFile overloads all lead to the three-argument form,
 * which builds a name from the startup path or the assembly location, flattens it with
 * GetFileNameString into a single file name, and joins it to the given folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NLog;

namespace Ixvivel.Common.Settings
{
    public class SettingsBase
    {
        /// <summary>
        /// One logger shared by this class and every subclass, since it is static and protected.
        /// </summary>
        protected static Logger Log = LogManager.GetCurrentClassLogger();

        public static string CurrentDirectory
        {
            get
            {
                return Path.GetDirectoryName(Application.ExecutablePath);
            }
        }


        /// <summary>
        /// Gets the application temp path.
        /// </summary>
        /// <value>The application temp path.</value>
        public static string TempPath
        {
            get
            {
                string temp = Path.GetTempPath();
                temp = Path.Combine(temp, "Ixvivel");
                // Checked on every read, so the folder is recreated if it was deleted while
                // running.
                if (!Directory.Exists(temp))
                {
                    Directory.CreateDirectory(temp);
                }
                return temp;
            }
        }

        /// <summary>
        /// Gets the application config path.
        /// </summary>
        /// <value>The application config path.</value>
        public static string ConfigPath(string productName)
        {
            string appPath = Environment.GetEnvironmentVariable("APPDATA");
            appPath = Path.Combine(appPath, "Ixvivel");
            appPath = Path.Combine(appPath, productName);
            // Same create-if-missing rule as TempPath, here per product under the roaming profile
            // folder.
            if (!Directory.Exists(appPath))
            {
                Directory.CreateDirectory(appPath);
            }
            return appPath;
        }

        /// <summary>
        /// Gets the application config path.
        /// </summary>
        /// <value>The application config path.</value>
        public static string ConfigPath()
        {
            return ConfigPath(Application.ProductName);
        }


        /// <summary>
        /// Gets the config path file.
        /// </summary>
        /// <param name="extension">The extension.</param>
        public static string GetConfigPathFile(string extension)
        {
            return GetConfigPathFile(extension, string.Empty, ConfigPath());
        }

        /// <summary>
        /// Gets the config path file.
        /// </summary>
        /// <param name="extension">The extension.</param>
        /// <param name="path">The path.</param>
        public static string GetConfigPathFile(string extension, string path)
        {
            return GetConfigPathFile(extension, string.Empty, path);
        }

        /// <summary>
        /// Gets the config path file.
        /// </summary>
        /// <param name="extension">The extension.</param>
        /// <param name="additional">The additional.</param>
        /// <param name="path">The path.</param>
        public static string GetConfigPathFile(string extension, string additional, string path)
        {
            // Ordinal check, so "ini" becomes ".ini" while ".ini" stays unchanged.
            if (!extension.StartsWith(".", StringComparison.Ordinal))
            {
                extension = "." + extension;
            }

            // Example: StartupPath "C:\App" with empty additional and ".ini" gives "C:\App__.ini".
            String pathAppName = Application.StartupPath + "_" + additional + "_" + extension;
            if (!File.Exists(pathAppName))
            {
                pathAppName = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
                // Drops the first six characters of the directory taken from the CodeBase URI
                // before appending the same suffix.
                pathAppName = pathAppName.Substring(6, pathAppName.Length - 6) + "_" + additional + "_" + extension;
                pathAppName = GetFileNameString(pathAppName);
            }

            // Flattening twice is harmless because the replaced characters never reappear.
            pathAppName = GetFileNameString(pathAppName);

            // The whole former path is now one file name, e.g. "C__App__.ini" inside path.
            return Path.Combine(path, pathAppName);
        }

        public static string GetFileNameString(string pathString)
        {
            // Each character that is invalid in a file name becomes "_", so "C:\a/b" turns into
            // "C__a_b".
            pathString = pathString.Replace('\\', '_');
            pathString = pathString.Replace('/', '_');
            pathString = pathString.Replace(':', '_');
            pathString = pathString.Replace('*', '_');
            pathString = pathString.Replace('?', '_');
            pathString = pathString.Replace('"', '_');
            pathString = pathString.Replace('<', '_');
            pathString = pathString.Replace('>', '_');
            pathString = pathString.Replace('|', '_');
            return pathString;
        }
    }
}
