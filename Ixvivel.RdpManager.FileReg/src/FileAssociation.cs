using System;
using System.Text;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Ixvivel.RdpManager.FileReg
{
    /// <summary>
    /// Class for registering and testing the file association
    /// </summary>
    public class FileAssociation
    {
        [DllImport("Kernel32.dll")]
        private static extern uint GetShortPathName(string lpszLongPath,
            [Out] StringBuilder lpszShortPath, uint cchBuffer);

        /// <summary>
        /// Associates a file with an application and sets the icon.
        /// </summary>
        /// <param name="extension">The extension to assign, along with the dot. eg: ".jpg"</param>
        /// <param name="progId">The ProgId to associate with the extension</param>
        /// <param name="description">The description of the file type</param>
        /// <param name="icon">The value stored as the default icon</param>
        /// <param name="application">The application to open the file with; the quoted file argument "%1" is appended.</param>
        public static void Associate(string extension, string progId, string description, string icon, string application)
        {
            RegistryKey rkClasses = Registry.ClassesRoot;
            // CreateSubKey opens the key if it exists, so rerunning overwrites values rather than
            // failing.
            RegistryKey rkExtension = rkClasses.CreateSubKey(extension);
            rkExtension.SetValue("", progId);

            // The extension's default value is written even when progId is empty, but no ProgId
            // key is created then.
            if (!String.IsNullOrEmpty(progId))
            {
                using (RegistryKey rkProgramIdentifier = Registry.ClassesRoot.CreateSubKey(progId))
                {
                    if (description != null)
                        rkProgramIdentifier.SetValue("", description);

                    if (icon != null)
                    {
                        RegistryKey rkDefaultIcon = rkProgramIdentifier.CreateSubKey("DefaultIcon");
                        rkDefaultIcon.SetValue("", icon);
                    }
                    if (application != null)
                    {
                        RegistryKey rkCommand = rkProgramIdentifier.CreateSubKey(@"Shell\Open\Command");
                        // The shell substitutes the opened file's path for %1; quoting keeps paths
                        // with spaces as one argument.
                        rkCommand.SetValue("", application + " \"%1\"");
                    }
                }
            }
        }

        /// <summary>
        /// Returns true if a key for the given appId exists in the classes root.
        /// </summary>
        /// <param name="appId">The Application Id to check</param>
        /// <returns>True if the key exists, otherwise false</returns>
        public static bool IsAssociated(String appId)
        {
            RegistryKey rkClasses = Registry.ClassesRoot;
            // Only the ProgId key's presence is checked, not its extension mapping, icon or
            // command.
            if (rkClasses.OpenSubKey(appId, false) == null)
                return false;

            return true;
        }

        private static string ToShortPathName(string longName)
        {
            StringBuilder s = new StringBuilder(1000);
            // Capacity is passed as the buffer size in characters, so a short path longer than
            // 1000 characters is not written.
            var iSize = (uint)s.Capacity;
            GetShortPathName(longName, s, iSize);
            // The return value of GetShortPathName is ignored; on failure this returns whatever
            // the builder holds.
            return s.ToString();
        }
    }
}
