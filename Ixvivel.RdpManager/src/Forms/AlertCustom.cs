/*
 * Shows a balloon alert whose icon, heading and footer depend on a mode chosen at construction.
 * The parameterless and enum constructors both lead into the int constructor, which runs
 * InitializeComponent first because it then overwrites controls that the designer code creates.
 * Message and BottomMessage are write-only and only change label text.
 */
using System.Drawing;


namespace Ixvivel.RdpManager.Forms
{
    /// <summary>
    /// Custom alert widnow
    /// </summary>
    /// <remarks>Copied from DotnetBar test samples for extending the Balloon component</remarks>
    public partial class AlertCustom : DevComponents.DotNetBar.Balloon
    {
        public AlertCustom()
            : this(AlertEnum.Error)
        {
        }

        public AlertCustom(AlertEnum mode)
            : this((int)mode)
        {
        }

        /// <summary>
        /// used for constructor decision
        /// </summary>
        /// <param name="iMode">
        /// 0 = Error
        /// 1 = Warning
        /// 2 = Information
        /// </param>
        public AlertCustom(int iMode)
        {
            InitializeComponent();

            // Warning and Info hide the application-log footer and replace the heading. Any other
            // value, including an unknown number, takes the error branch and keeps the designer's
            // heading and footer.
            if (iMode == (int)AlertEnum.Warning)
            {
                lblAppLog.Visible = false;
                this._reflImage.Image = SystemIcons.Warning.ToBitmap();
                _lblHead.Text = "Achtung (RDP-Manager)";
            }
            else if (iMode == (int)AlertEnum.Info)
            {
                lblAppLog.Visible = false;
                this._reflImage.Image = SystemIcons.Information.ToBitmap();
                _lblHead.Text = "Information (RDP-Manager)";

            }
            else
            {
                this._reflImage.Image = SystemIcons.Error.ToBitmap();
            }
        }

        public string BottomMessage
        {
            set
            {
                // Null restores the default footer text and keeps its image. An empty string
                // clears both the image and the text, and the image stays cleared for any later
                // assignment.
                if (value == null)
                {
                    value = "Bitte prüfen Sie das Anwendungslog";
                }
                else if (value == string.Empty)
                {
                    this.lblAppLog.Image = null;
                }
                lblAppLog.Text = value;
            }
        }

        public string Message
        {
            set
            {
                _lblMessage.Text = value;
            }
        }
    }
}
