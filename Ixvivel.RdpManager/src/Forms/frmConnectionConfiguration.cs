/*
 * Lets the user pick a connection type, then edit and store its protocol configuration. The
 * constructor's order matters: InitializeComponent creates the controls, then LoadConfigTypes
 * binds the combo box. The index changes that follow run LoadCurrentType and InitConfigType, which
 * put the selected type's control into the group box and record that type in _currentType. Saving
 * reads the configuration back from that control and passes it to the shared GuiManager.
 */
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.SystemEx;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Interface.DbObjects;
using System;
using System.Windows.Forms;

using Icons = Ixvivel.RdpManager.Resources.Icons;
using Img = Ixvivel.RdpManager.Resources.Images;
using Mui = Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Forms
{
    public partial class frmConnectionConfiguration : Components.FormBase
    {
        /// <summary>
        /// The type whose configuration control is shown; btnSave_Click reads from it.
        /// </summary>
        private UcItem _currentType;

        private ConfigurationBase _currentConfig;

        private static readonly GuiManager Gui = GuiManager.MainInstance;

        public frmConnectionConfiguration()
        {
            InitializeComponent();
            InitDesign();
            LoadConfigTypes();
        }

        private void InitDesign()
        {
            btnSave.Image = Img.accept;
            btnClose.Image = Img.door;
            Icon = Icons.server_configuration;
        }

        private void LoadConfigTypes()
        {
            UcItems allConfigs = Gui.GetAllConfigs();

            UcItems configurableTypes = new UcItems();

            // Only types that have a configuration control are offered. Each one gets its stored
            // configuration and its one-time initialisation here, before any is shown, so a later
            // switch of type only calls InitOnVisible.
            foreach (UcItem ucItem in allConfigs)
            {
                if (ucItem.Configuration != null)
                {
                    ucItem.Configuration.SetConfigObj(Gui.GetConfigurationById(ucItem.ConnectionType));
                    ucItem.Configuration.InitOnce();
                    configurableTypes.Add(ucItem);
                }
            }

            cmbTypes.DataSource = configurableTypes;
            cmbTypes.DisplayMember = "DescriptionName";

            // Selects the entry whose ConnectionType equals the application's default protocol; if
            // several match, the last one wins. Each assignment raises SelectedIndexChanged and so
            // loads that type.
            int i = 0;
            foreach (object item in cmbTypes.Items)
            {
                if (((UcItem)item).ConnectionType.Equals(ApplicationController.AppCtrl.DefaultProtocol))
                if (cmbTypes.Items.Count >= i)
                {
                    cmbTypes.SelectedIndex = i;
                }
                i++;
            }
        }

        private void LoadCurrentType()
        {
            if (cmbTypes.SelectedIndex > -1)
            {
                // With no ValueMember set, SelectedValue is the bound UcItem itself.
                _currentType = (UcItem)cmbTypes.SelectedValue;
                InitConfigType();
            }
        }

        private void InitConfigType()
        {
            // Clearing first keeps only one configuration control in the group box at a time.
            grpConfiguration.Controls.Clear();
            _currentType.Configuration.Dock = DockStyle.Fill;
            grpConfiguration.Controls.Add(_currentType.Configuration);

            // The form is sized from the configuration control's own MinimumSize.
            if (!_currentType.Configuration.MinimumSize.IsEmpty)
            {
                System.Drawing.Size formSize = _currentType.Configuration.MinimumSize;
                // Adds room for the rest of the form: a 400 x 300 minimum becomes 450 x 530 before
                // DPI scaling. An empty MinimumSize leaves the form size unchanged.
                formSize.Height = formSize.Height + 230;
                formSize.Width = formSize.Width + 50;
                formSize = Ixvivel.Common.SystemEx.OperatingSystemEx.ScaleDpi(CurrentAutoScaleDimensions, formSize);
                Size = formSize;
            }

            _currentType.Configuration.InitOnVisible();
        }

        private void cmbTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadCurrentType();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            _currentConfig = _currentType.Configuration.GetConfigObj();
            // A protocol without configuration settings (web, external application) has nothing to store
            if (_currentConfig != null)
                Gui.SaveOrUpdateConfiguration(_currentConfig);

            // The confirmation appears even when nothing was stored.
            MessageBoxEx.Show(
                Mui.MainLng.msgBoxConfigSaved,
                Mui.MainLng.msgBoxTitleProtocolConfig,
                "",
                MessageBoxButtons.OK,
                MessageBoxExIcon.Information);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
