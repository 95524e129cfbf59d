using System;
using System.Drawing;
using System.Windows.Forms;
using Mui = Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Protocol.Rdp
{
    /// <summary>
    /// Covers a view whose session was lost: shows whether the target's port answers and offers a
    /// reconnect. A self-reconnecting panel reconnects on its own once the port answers.
    /// </summary>
    public class ReconnectPanel : Control
    {
        private readonly bool _selfReconnect;
        private Label lblState;
        private Button btnReconnect;

        public event EventHandler OnReconnect;

        public ReconnectPanel(bool selfReconnect)
        {
            _selfReconnect = selfReconnect;
            InitializeComponent();
            SetState(false);
        }

        /// <summary>
        /// Shows the result of the latest port check.
        /// </summary>
        public void SetState(bool portOpen)
        {
            lblState.Text = portOpen ? Mui.Protocol.strPortOk : Mui.Protocol.strPortClosed;
            lblState.ForeColor = portOpen ? Color.DarkGreen : Color.DarkRed;
            if (portOpen && _selfReconnect)
                Reconnect();
        }

        private void Reconnect()
        {
            OnReconnect?.Invoke(this, EventArgs.Empty);
        }

        private void btnReconnect_Click(object sender, EventArgs e)
        {
            Reconnect();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Label and button stay centred, one above the other.
            lblState.Location = new Point((Width - lblState.Width) / 2, Height / 2 - lblState.Height - 4);
            btnReconnect.Location = new Point((Width - btnReconnect.Width) / 2, Height / 2 + 4);
        }

        private void InitializeComponent()
        {
            lblState = new Label();
            btnReconnect = new Button();
            SuspendLayout();
            // 
            // lblState
            // 
            lblState.Name = "lblState";
            lblState.Size = new Size(300, 20);
            lblState.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnReconnect
            // 
            btnReconnect.Name = "btnReconnect";
            btnReconnect.Size = new Size(150, 28);
            btnReconnect.Text = Mui.MainLng.strReconnect;
            btnReconnect.UseVisualStyleBackColor = true;
            btnReconnect.Click += btnReconnect_Click;
            // 
            // ReconnectPanel
            // 
            BackColor = SystemColors.Control;
            Controls.Add(lblState);
            Controls.Add(btnReconnect);
            Name = "ReconnectPanel";
            ResumeLayout(false);
        }
    }
}
