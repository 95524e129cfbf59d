/*
 * Fills frmGroupBase's hooks with credentials: each protocol's credential panel, its group
 * credentials from the GuiManager, and saving or removing through it with the group flag.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Interface.ConfigBase;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Forms
{
    /// <summary>
    /// The group credentials of every protocol with a credentials panel.
    /// </summary>
    public class frmGroupCredentials : frmGroupBase
    {
        public frmGroupCredentials()
            : base(MainLng.strGroupCredentials, MainLng.strCredentials)
        {
            // The base constructor has already listed and loaded the profiles by the time the icon
            // is set.
            Icon = Icons.groupCredentials;
        }

        protected override UserControl GetEditor(UcItem item)
        {
            // Null when the item has no credential panel, which keeps that protocol out of the
            // list.
            return item.Credential;
        }

        protected override IList GetProfiles(Guid connectionType)
        {
            return Gui.GetCredentialsByType(connectionType, true);
        }

        protected override void EditProfile(UserControl editor, object profile)
        {
            // A null profile casts to null, and the panel gets null for a new entry.
            var panel = (UcCredentialBase)editor;
            panel.SetCredentialObj((CredentialBase)profile);
            panel.InitOnce();
            panel.InitOnVisible();
        }

        protected override Guid SaveProfile(UserControl editor, string name)
        {
            var credentials = ((UcCredentialBase)editor).GetCredentialObj();
            // The typed name and the group flag are set before saving, so the credential is stored
            // as a group credential under that name.
            credentials.Name = name;
            credentials.Group = true;
            return Gui.SaveOrUpdateCredential(credentials, true);
        }

        protected override bool RemoveProfile(object profile)
        {
            return Gui.RemoveCredential((CredentialBase)profile, true);
        }
    }
}
