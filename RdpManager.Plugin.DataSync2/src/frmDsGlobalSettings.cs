/*
 * Lists the subscribers from the controller's global settings, lets the user remove them after
 * confirming, and writes the settings back on save. Settings are loaded and the list bound before
 * the form is shown.
 */
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using RdpManager.Plugin.DataSync2.Properties;

namespace RdpManager.Plugin.DataSync2
{
    public partial class frmDsGlobalSettings : Form
    {
        private readonly DsController _ctrl = DsController.Instance;

        public frmDsGlobalSettings()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            Icon = Resources.group_linkIco;
            btnSave.Image = Resources.accept;
            btnRemove.Image = Resources.delete;

            // Loading must happen before binding, so the list shows the stored subscribers.
            _ctrl.LoadGlobalSettings();
            listSubstribers.DataSource = _ctrl.GlobalSettings.Subscribers;
            listSubstribers.DisplayMember = "ClientName";
            listSubstribers.ValueMember = "ClientId";
        }

        private void BtnRemoveClick(object sender, System.EventArgs e)
        {
            if (listSubstribers.SelectedValue != null)
            {

                // Only an explicit Yes goes on to remove the subscriber.
                if (MessageBoxEx.Show("Client entfernen", "Der Client muss anschließend neu registiert werden!", "Möchten sie den Client entfernen?",
                    MessageBoxButtons.YesNo, MessageBoxExIcon.Question) != DialogResult.Yes)
                    return;

                // ValueMember is ClientId, so SelectedValue is cast to Guid.
                var id = (System.Guid)listSubstribers.SelectedValue;
                // The following currency manager refresh redraws the list from the changed
                // collection. Nothing is persisted until Save.
                _ctrl.GlobalSettings.RemoveSubscriberById(id);
                ((CurrencyManager)BindingContext[listSubstribers.DataSource]).Refresh();
            }
        }

        private void BtnSaveClick(object sender, System.EventArgs e)
        {
            // Closing the form any other way leaves removals only in the controller's in-memory
            // settings.
            _ctrl.WriteGlobalSettings();
            this.Close();
        }
    }
}
