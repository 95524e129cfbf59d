/*
 * Checks whether Internet Explorer is installed and is version 8 or newer by reading the local
 * machine registry, then sets an icon and a text on each of two rows. The constructor runs this
 * check once.
 */
using Ixvivel.RdpManager.Resources;
using Mui = Ixvivel.RdpManager.Resources.Mui;
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace Ixvivel.RdpManager.Protocol.Web {
    public partial class RequirementInfoDia : UserControl {

        public RequirementInfoDia() {
            InitializeComponent();
            CheckWebRequirements();
        }

        /// <summary>
        /// Returns false only when the registry key is missing. A version below 8 shows a warning
        /// icon but still returns true.
        /// </summary>
        public bool CheckWebRequirements() {
            var retVal = true;
            var iePath = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Internet Explorer");

            Version ieVersion = new Version();
            if(iePath != null) {
                // svcVersion is read first and Version is the fallback. If neither value exists,
                // ieVersion stays 0.0, but the found text and accept icon are still shown.
                var ieVersionValue = iePath.GetValue("svcVersion") ?? iePath.GetValue("Version");
                if(ieVersionValue != null)
                    ieVersion = new Version(ieVersionValue.ToString());
                lblIeVersion.Text = string.Format(Mui.Tools.webStrIeFound, ieVersion);
                picIeVersion.Image = Images.accept;
            } else {
                picIeVersion.Image = Images.logError;
                lblIeVersion.Text = Mui.Protocol.webStrIeNotFound;
                retVal = false;
            }

            // A missing key also leaves Major at 0, so both rows show a warning. For example,
            // 11.0.9600 has Major 11 and passes.
            if(ieVersion.Major < 8) {
                picIeCompatibility.Image = Images.logWarning;
                lblIeCompatibility.Text = Mui.Protocol.webStrNoIeCompatibilityMode;
            } else {
                picIeCompatibility.Image = Images.accept;
                lblIeCompatibility.Text = Mui.Protocol.webStrIeCompatibilityOk;
            }

            return retVal;
        }
    }
}
