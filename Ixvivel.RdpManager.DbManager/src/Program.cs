using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Ixvivel.Common.Logging;
using Ixvivel.RdpManager.DbManager.Forms;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.DbManager
{
    /// <summary>
    /// Entry point of the database tool the program starts (Consts.PathDbTool) with
    /// /type:"provider dll" /lang:"culture" /action:"ValidationActions member" /hidden:"bool" /db:"config folder".
    /// Exit code 0 when the action ran without a fatal error, 1 otherwise.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            LogBase.ConfigurateNLog();
            var controller = new DbManagerController();
            var hidden = false;

            // Switches are matched by prefix in any order; the last one of a kind wins.
            foreach (var s in args)
            {
                if (s.StartsWith("/type:"))
                {
                    controller.ProviderFile = s.Replace("/type:", "");
                }
                if (s.StartsWith("/lang:"))
                {
                    var culture = new CultureInfo(s.Replace("/lang:", ""));
                    Thread.CurrentThread.CurrentCulture = culture;
                    Thread.CurrentThread.CurrentUICulture = culture;
                }
                if (s.StartsWith("/action:"))
                {
                    controller.Action = (ValidationActions)Enum.Parse(typeof(ValidationActions), s.Replace("/action:", ""), true);
                }
                if (s.StartsWith("/hidden:"))
                {
                    bool.TryParse(s.Replace("/hidden:", ""), out hidden);
                }
                if (s.StartsWith("/db:"))
                {
                    controller.DbPath = s.Replace("/db:", "");
                }
            }

            if (hidden)
            {
                return controller.Run() ? 0 : 1;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain(controller));
            return controller.Succeeded ? 0 : 1;
        }
    }
}
