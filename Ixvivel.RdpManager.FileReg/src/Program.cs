/*
 * Registers the .rdpm file type under the ProgId passed as the first argument, opening files with
 * the command passed as the second, and reports the outcome as the exit code.
 */
using System;
using Ixvivel.RdpManager.Resources;
using Mui = Ixvivel.RdpManager.Resources.Mui;
using NLog;

namespace Ixvivel.RdpManager.FileReg
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            var logger = LogManager.GetCurrentClassLogger();
            try
            {
                //Check if the file association exists
                if (!FileAssociation.IsAssociated(args[0]))
                {
                    //Do the association
                    FileAssociation.Associate(".rdpm", args[0], "RDP-Manager", Common.Settings.SettingsBase.CurrentDirectory, args[1]);
                    Environment.Exit(0);
                }
                // Code 1 means a key named by the ProgId already existed, so nothing was written.
                Environment.Exit(1);
            }
            catch (Exception ex)
            {
                logger.Error(ex, Mui.Tools.FileRegShortcutFailed);
                // Missing arguments also end here.
                Environment.Exit(-1);
            }
        }
    }
}
