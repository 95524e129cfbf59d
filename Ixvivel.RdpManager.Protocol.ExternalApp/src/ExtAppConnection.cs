/*
 * Describes an external-application connection with fixed protocol flags and plain stored
 * properties. It adds a tree context-menu entry that asks the connection manager to start the
 * set-credentials action. The extra data in Additional is turned into bytes and back by the shared
 * Helper for storage.
 */
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Mui = Ixvivel.RdpManager.Resources.Mui;
using System;
using System.Drawing;
using Ixvivel.RdpManager.Interface.AppObjects;

namespace Ixvivel.RdpManager.Protocol.ExternalApp
{
    [Serializable]
    public class ExtAppConnection : ConnectionBase
    {

        public ExtAppConnection() : base(false, false)
        {
            // TcmSetCred is the click handler, so each constructed connection adds one entry to
            // its own TreeContextMenu.
            System.Windows.Forms.ToolStripItem tiPassword = new System.Windows.Forms.ToolStripMenuItem(Mui.Protocol.extAppStrTypeUserPassword, Images.keyboard, TcmSetCred);
            TreeContextMenu.Items.Add(tiPassword);
        }

        private void TcmSetCred(object sender, EventArgs e)
        {
            // ActionList returns a fresh ExtAppActions on every read, so this cast holds. Its
            // SetCredentials Guid is passed with an empty Guid as the last argument.
            ExtAppActions actions = (ExtAppActions)ActionList;
            ConMgr.StartAction(this, actions.SetCredentials, default(Guid));
        }

        public override string ProtocolName => Mui.Protocol.extAppStrProtocolName;

        public override bool SessionManagementSupport { get { return false; } }

        public override Guid Id {get;set;}

        public override string Name {get;set;}

        public override string Target {get;set;}

        public override bool SupportsLogoff { get { return false; } }

        public override Guid ConnIcon {get;set;}

        public override Color ConnColor {get;set;}

        public override Guid Parent {get;set;}

        public override Guid SettingsId {get;set;}

        public override Guid CredentialsId {get;set;}

        public override byte[] GetBinAdditional()
        {
            return RdpManager.Interface.DbObjects.Helper.GetByteArray(Additional);
        }

        public override void SetBinAdditional(byte[] buffer)
        {
            // If the bytes deserialize to a type not derived from ConnectionAdditionalBase, the
            // cast throws InvalidCastException.
            Additional = (ConnectionAdditionalBase)RdpManager.Interface.DbObjects.Helper.GetClassFromByteArray(buffer);
        }

        /// <summary>
        /// The same Guid string is the credential and setting type in this project, linking the
        /// three types together.
        /// </summary>
        public override Guid ConnectionType => new Guid("{ACC5553A-3334-40FF-AD95-1AE7D4F931A5}");

        public override ActionListBase ActionList => new ExtAppActions();

        public override DateTime LastConnection {get;set;}

        public override TimeSpan LastConTime {get;set;}

        public override TimeSpan ConTime {get;set;}

        public override string LastUser {get;set;}
        public override ConnectionAdditionalBase Additional {get;set;}

        public override bool CheckProtocolRequirements()
        {
            return true;
        }

        protected override string RequirementsNotFoundText => string.Empty;

        protected override string RequirementsFoundText => Mui.Protocol.extAppStrRequirementsFound;

        protected override string RequirementsHelpLink => string.Empty;
    }
}
