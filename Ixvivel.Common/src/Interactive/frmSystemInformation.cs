using System;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.Mui;

namespace Ixvivel.Common.Interactive
{
    /// <summary>
    /// Asks for the sender's mail and message before a system report is made, and whether the
    /// report is sent or saved on this computer.
    /// </summary>
    public class frmSystemInformation : Form
    {
        #region Construction

        public frmSystemInformation()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        public string Mail => txtMail.Text;

        public string Message => txtMessage.Text;

        /// <summary>
        /// True when the user chose to save the report instead of sending it
        /// </summary>
        public bool Save { get; private set; }

        #endregion

        #region Layout

        private TextBox txtMail;
        private TextBox txtMessage;

        private void InitializeComponent()
        {
            DialogLayout.InitDialog(this, Lang.strSystemReport, 380, 270);
            Controls.Add(new Label { Text = Lang.strSystemReportNote, Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(356, 30) });
            txtMail = DialogLayout.AddField(this, Lang.strMail, new TextBox(), 48);
            txtMessage = DialogLayout.AddField(this, Lang.strMessage, new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }, 90, 118);
            var btnSend = DialogLayout.NewButton(Lang.btnSend, DialogResult.OK);
            var btnSave = DialogLayout.NewButton(Lang.btnSave, DialogResult.OK);
            btnSave.Click += BtnSaveClick;
            var btnCancel = DialogLayout.NewButton(Lang.btnCancel, DialogResult.Cancel);
            DialogLayout.AddButtons(this, btnSend, btnSave, btnCancel);
            CancelButton = btnCancel;
        }

        private void BtnSaveClick(object sender, EventArgs e)
        {
            Save = true;
        }

        #endregion
    }
}
