using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.Mui;

namespace Ixvivel.Common.SecurityEx
{
    /// <summary>
    /// Asks for a user name and password, in the manner of the Windows credentials prompt.
    /// </summary>
    public class CredentialsDialog
    {
        #region Construction

        /// <param name="target">What the credentials are for</param>
        /// <param name="caption">Window title</param>
        /// <param name="message">Text above the fields</param>
        public CredentialsDialog(string target, string caption, string message)
        {
            _target = target;
            _caption = caption;
            _message = message;
            SaveDisplayed = true;
        }

        private readonly string _target;
        private readonly string _caption;
        private readonly string _message;

        #endregion

        #region Properties

        /// <summary>
        /// Whether the "remember" box is shown
        /// </summary>
        public bool SaveDisplayed { get; set; }

        public string Name { get; set; }
        public string Password { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the prompt; on OK, Name and Password hold the entries.
        /// </summary>
        public DialogResult Show()
        {
            using (var frm = new Form())
            {
                DialogLayout.InitDialog(frm, _caption, 320, 200);
                frm.Controls.Add(new Label { Text = $"{_message}\n{_target}", Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(296, 34) });
                var txtName = DialogLayout.AddField(frm, Lang.strUserName, new TextBox { Text = Name }, 50);
                var txtPassword = DialogLayout.AddField(frm, Lang.strPassword, new TextBox { Text = Password, UseSystemPasswordChar = true }, 92);
                var chkSave = new CheckBox { Text = Lang.strSavePassword, Visible = SaveDisplayed, AutoSize = true, Location = new System.Drawing.Point(12, 136) };
                frm.Controls.Add(chkSave);
                var btnOk = DialogLayout.NewButton(Lang.btnOk, DialogResult.OK);
                var btnCancel = DialogLayout.NewButton(Lang.btnCancel, DialogResult.Cancel);
                DialogLayout.AddButtons(frm, btnOk, btnCancel);
                frm.AcceptButton = btnOk;
                frm.CancelButton = btnCancel;

                var result = frm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Name = txtName.Text;
                    Password = txtPassword.Text;
                }
                return result;
            }
        }

        #endregion
    }
}
