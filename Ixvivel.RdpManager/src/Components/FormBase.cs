/*
 * Base for the application's Krypton forms that adds F1 help. Key preview routes keystrokes to the
 * form first, and the key handler opens the help page that the derived form set in HelpPage, or
 * the general help when it is zero.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Resources;

namespace Ixvivel.RdpManager.Components
{
    public class FormBase : KryptonForm
    {
        private System.ComponentModel.IContainer components;

        protected int HelpPage { get; set; }
      
        public FormBase()
        {
            InitializeComponent();
            KeyDown += HelpKeyDown;
            KeyPreview = true;
        }

        private void HelpKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // Zero is the unset default of HelpPage and opens help with an empty topic.
                if (HelpPage.Equals(0))
                {
                    ApplicationController.OpenHelp(String.Empty);
                }
                else
                {
                    ApplicationController.OpenHelp(HelpPage);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generierter Code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "FrmBase";
        }

        #endregion
    }
}
