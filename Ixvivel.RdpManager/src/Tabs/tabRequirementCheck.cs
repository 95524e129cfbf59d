/*
 * Builds one group box per available protocol, each holding that protocol's requirements info
 * control, stacked top to bottom in a panel, and records whether the checks passed. The check runs
 * on construction and again on each button click. ShowOnError lets the caller dock the tab only
 * when a check has failed.
 */
using System;
using System.Windows.Forms;
using Ixvivel.RdpManager.Controller;
using NLog;
using WeifenLuo.WinFormsUI.Docking;

namespace Ixvivel.RdpManager.Tabs
{
    using System.Drawing;

    public partial class tabRequirementCheck
        : TabBase
    {
        #region Fields and Constructor

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Starts true and is never set back to true, so after one failed check it stays false
        /// across later rechecks.
        /// </summary>
        private bool _noError = true;

        public tabRequirementCheck()
        {
            this.InitializeComponent();
            InitDesign();
            this.CheckRequirements();
        }

        #endregion

        #region Methods

        public void InitDesign()
        {
            this.Icon = Resources.Icons.tabRequirement;
            btnCheckRequirements.Image = Resources.Images.refresh;
        }

        public void ShowOnError(DockPanel panel)
        {
            if (!this._noError)
            {
                this.Show(panel);
            }
        }

        private void CheckRequirements()
        {
            try
            {
                panelCheck.Controls.Clear();

                // Point is a struct, so advancing this local after assigning Location does not
                // move the boxes already placed.
                var controlpoint = new Point(5,5);
                foreach(var protocol in GuiManager.MainInstance.GetAvailableProtocols())
                {
                    try
                    {
                        var targetPanel = new GroupBox();
                        targetPanel.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                        targetPanel.Size = new Size(panelCheck.Width - 25, 75);
                        targetPanel.Location = controlpoint;
                        targetPanel.Text = protocol.ProtocolName;
                        panelCheck.Controls.Add(targetPanel);

                        // After the first failure the remaining protocols' checks are skipped, but
                        // their info controls are still shown.
                        if (this._noError)
                            this._noError = protocol.CheckProtocolRequirements();

                        var source = protocol.RequirementsInfo;
                        // Boxes start 75 high and grow to the info control's minimum height plus
                        // 20. With a minimum of 100, a first box at Y 5 is 120 high and the next
                        // one starts at Y 130.
                        if (source.MinimumSize.Height > targetPanel.Size.Height)
                        {
                            targetPanel.Size = new Size(targetPanel.Size.Width, (source.MinimumSize.Height + 20));
                        }

                        source.Dock = DockStyle.Fill;
                        targetPanel.Controls.Add(source);           

                        controlpoint.Y += (targetPanel.Size.Height + 5);
                    }
                    catch (Exception ex)
                    {
                        // A failure in one protocol is logged, and the loop moves on to the next
                        // protocol.
                        Log.Error(ex, "Requirements Check failed");
                    }                    
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Global Requirements Check failure");
            }
        }

        private void BtnCheckRequirementsClick(object sender, EventArgs e)
        {
            CheckRequirements();
        }

        #endregion
    }
}
