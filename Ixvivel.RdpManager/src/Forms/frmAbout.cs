using System;
using System.Windows.Forms;
using Ixvivel.RdpManager.Resources;
using System.Diagnostics;

namespace Ixvivel.RdpManager.Forms
{
    public partial class frmAbout : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        public frmAbout()
        {
            InitializeComponent();

            // Must stay after InitializeComponent, since the picture boxes, labels and credits box
            // are still null until it runs.
            InitDesign();
        }

        /// <summary>
        /// Sets the values that are not in the designer resources. The credits are built by writing
        /// to SelectedText at the caret, which starts empty, so each write lands after the previous
        /// one and entries appear in call order.
        /// </summary>
        private void InitDesign()
        {
            this.Icon = Icons.information;
            this.picRdpMan.Image = Images.rdpManager_Icon;
            this.lblRdpMan.Text = String.Format("RDP-Manager {0} / {1} Edition", Application.ProductVersion, "x64");
            // The end year comes from the local clock each time the dialog is built.
            this.lblCopyright.Text = String.Format("Copyright (c) 2009 - {0}", DateTime.Now.Year);
            this.picDonate.Image = Images.btn_donate_LG;

            // Link-Helper
            rtfCredits.SelectedText = "\n";

            // Each credit follows the same pattern: plain text, then a link from InsertLink, then
            // line breaks.
            rtfCredits.SelectedText = "NLog Logging Framework by ";
            rtfCredits.InsertLink("Alex Sample", "http://nlog-project.org/");
            rtfCredits.SelectedText = "\n\n";

            rtfCredits.SelectedText = "Krypton Toolkit (Forms) by ";
            rtfCredits.InsertLink("Component Factory", "http://www.componentfactory.com");
            rtfCredits.SelectedText = "\n\n";

            rtfCredits.SelectedText = "DockPanel Suite by ";
            rtfCredits.InsertLink("WeifenLuo", "http://dockpanelsuite.com/");
            rtfCredits.SelectedText = "\n\n";

            rtfCredits.SelectedText = "Aero Wizard .NET Library (";
            rtfCredits.InsertLink("Homepage", "http://aerowizard.codeplex.com/");
            rtfCredits.SelectedText = ")\n\n";

            rtfCredits.SelectedText = "SharpZipLib (";
            rtfCredits.InsertLink("Homepage", "http://www.icsharpcode.net/opensource/sharpziplib/");
            rtfCredits.SelectedText = ")\n\n";

            rtfCredits.SelectedText = "System.Data.SQLite (";
            rtfCredits.InsertLink("Homepage", "http://sqlite.phxsoftware.com/");
            rtfCredits.SelectedText = ")\n\n";

            rtfCredits.SelectedText = "SQLite (";
            rtfCredits.InsertLink("Homepage", "http://www.sqlite.org/");
            rtfCredits.SelectedText = ")\n\n";

            rtfCredits.SelectedText = "CefSharp Chrome Engine (";
            rtfCredits.InsertLink("Homepage", "https://github.com/chillitom/CefSharp");
            rtfCredits.SelectedText = ")" + "\n\n";

            rtfCredits.SelectedText = "Farm-Fresh Icons by ";
            rtfCredits.InsertLink("FatCow", "http://www.fatcow.com/free-icons");
            rtfCredits.SelectedText = "\n\n";

            rtfCredits.SelectedText = "InputSimulator by ";
            rtfCredits.InsertLink("Chris Example", "https://www.nuget.org/packages/InputSimulator/");
            rtfCredits.SelectedText = "\n\n";

            rtfCredits.SelectedText = "Flaticon by ";
            rtfCredits.InsertLink("Freepik", "https://www.flaticon.com/de/autoren/freepik");
            rtfCredits.SelectedText = "\n\n";
        }

        private void linkPd_Click(object sender, EventArgs e)
        {
            Process.Start(Consts.linkIxvivel);
        }

        private void lblEMailValue_Click(object sender, EventArgs e)
        {
            // The mailto: prefix lets Process.Start pass the address to the default mail handler.
            Process.Start(String.Format("mailto:{0}", Consts.emailPdoll));
        }

        private void lblLicense_Click(object sender, EventArgs e)
        {
            Process.Start(Consts.LinkLicense);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void picDonate_Click(object sender, EventArgs e)
        {
            Process.Start(Consts.linkDonateButton);
        }

        private void rtfCredits_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The link text is split on '#', and something opens only when exactly two parts
            // result: "label#target" opens "target", while text with no '#' or with several is
            // ignored.
            string[] Splitted = e.LinkText.Split('#');
            if (Splitted.Length == 2)
                Process.Start(Splitted[1]);
        }
    }
}
