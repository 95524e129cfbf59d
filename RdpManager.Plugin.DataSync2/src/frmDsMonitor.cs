/*
 * Subscribes to DsController.OnDsMessage on construction and appends each message as a row showing
 * its time and text, scrolling that row into view. FrmDsMonitorFormClosed removes the handler
 * again.
 */
using System.Windows.Forms;
using RdpManager.Plugin.DataSync2.Properties;

namespace RdpManager.Plugin.DataSync2
{
    /// <summary>
    /// Lists every message DsController reports while the window is open.
    /// </summary>
    public partial class frmDsMonitor : Form
    {
        public frmDsMonitor()
        {
            InitializeComponent();
            Icon = Resources.group_linkIco;
            DsController.OnDsMessage += DsMessageReceived;
        }

        private void DsMessageReceived(DsMessage msg)
        {
            var item = listMessages.Items.Add(msg.EventTime.ToString());
            item.SubItems.Add(msg.Message);
            item.EnsureVisible();
        }

        private void FrmDsMonitorFormClosed(object sender, FormClosedEventArgs e)
        {
            // The event is reached through the type, so it holds this handler; without removal the
            // closed form would still be referenced and called for each later message.
            DsController.OnDsMessage -= DsMessageReceived;
        }
    }
}
