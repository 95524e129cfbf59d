/*
 * Serializable connection record for the web protocol. Most members are plain auto-properties that
 * the base type persists. Additional is stored as a byte array through the Helper round-trip pair.
 * Requirement checks go through one RequirementInfoDia instance that is created on first use and
 * kept for later calls.
 */
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.AppObjects;
using Mui = Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Protocol.Web
{
    [Serializable]
    public class WebConnection : ConnectionBase
    {
        /// <summary>
        /// Kept out of serialization because it is a UI control. After deserializing it is null
        /// until the getter rebuilds it.
        /// </summary>
        [NonSerialized]
        private RequirementInfoDia _requirementInfo;

        public WebConnection() : base(false, false)
        {
        }

        public override string ProtocolName => Mui.Protocol.webStrProtocolName;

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

        /// <summary>
        /// Pairs with SetBinAdditional: the bytes produced here are what that method turns back
        /// into an object.
        /// </summary>
        public override byte[] GetBinAdditional()
        {
            return RdpManager.Interface.DbObjects.Helper.GetByteArray(Additional);
        }

        public override void SetBinAdditional(byte[] buffer)
        {
            // The cast throws InvalidCastException if the bytes deserialize to a type that is not
            // a ConnectionAdditionalBase.
            Additional = (ConnectionAdditionalBase)RdpManager.Interface.DbObjects.Helper.GetClassFromByteArray(buffer);
        }

        public override Guid ConnectionType => new Guid("{8FC21DE3-EA31-4125-97F7-E191BA32EE9B}");

        /// <summary>
        /// Each read returns a fresh WebActions holding only the common actions.
        /// </summary>
        public override ActionListBase ActionList => new WebActions();

        public override DateTime LastConnection {get;set;}

        public override TimeSpan LastConTime {get;set;}

        public override TimeSpan ConTime {get;set;}

        public override string LastUser {get;set;}
        public override ConnectionAdditionalBase Additional {get;set;}

        /// <summary>
        /// The Internet Explorer check of RequirementInfoDia, whose rows also serve as the
        /// requirement info.
        /// </summary>
        public override UserControl RequirementsInfo
        {
            get
            {
                // Created on first access and reused afterwards, so the check and the displayed
                // info share one control.
                if (_requirementInfo == null)
                    _requirementInfo = new RequirementInfoDia();
                return _requirementInfo;
            }
        }

        public override bool CheckProtocolRequirements()
        {
            // Goes through the property rather than the field, so the control exists even when the
            // check runs before anything has been shown.
            return ((RequirementInfoDia)RequirementsInfo).CheckWebRequirements();
        }

        protected override string RequirementsNotFoundText => Mui.Protocol.webStrIeNotFound;

        protected override string RequirementsFoundText => Mui.Tools.webStrIeFound;

        protected override string RequirementsHelpLink => string.Empty;
    }
}
