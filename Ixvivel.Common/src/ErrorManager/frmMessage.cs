/*
 * Shows the error report dialog for the current failure, reading its text and exception details
 * from Manager.CurrentReport and writing the user's mail, comment and proxy settings back into
 * that same report object. The form starts collapsed, and the Details button toggles it between a
 * short layout and a taller one that shows the exception text and the proxy Settings button. Send
 * and Save both copy the mail and comment fields into the report before starting generation. Send
 * refuses an empty comment. Save does not.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ixvivel.Common.Interactive;
using Ixvivel.Common.Mui;

namespace Ixvivel.Common.ErrorManager
{
    internal partial class frmMessage : Form
    {
        /// <summary>
        /// GetDeviceCaps indices for logical pixels per inch, horizontal and vertical, passed
        /// through DPI().
        /// </summary>
        private const int LOGPIXELSX = 88;
        private const int LOGPIXELSY = 90;

        [DllImport("Gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hDC, int nIndex);
        [DllImport("Gdi32.dll")]
        private static extern IntPtr CreateDC(string lpszDriver, string lpszDeviceName, string lpszOutput, IntPtr devMode);

        /// <summary>
        /// Starts false so that the ResizeForm call in InitForm collapses the form; every later
        /// call flips the flag and the layout.
        /// </summary>
        private bool _isCollapsed = false;

        public frmMessage()
        {
            InitializeComponent();
            InitForm();
        }

        /// <summary>
        /// Manager.CurrentReport must already be set when the form is built, because it is
        /// dereferenced here. Proxy auto-configuration is switched on before the settings dialog
        /// can read it.
        /// </summary>
        private void InitForm()
        {
            Manager.CurrentReport.ProxyAutoConfig = true;
            picError.Image = SystemIcons.Error.ToBitmap();
            Icon = SystemIcons.Error;
            // Lang.strAppStoppedWork is a format string whose {0} receives the application name;
            // the result is used for both the heading label and the window caption.
            var vAppStoppedMessage = string.Format(Lang.strAppStoppedWork, Manager.AppName);
            lblAppName.Text = vAppStoppedMessage;
            Text = vAppStoppedMessage;
            txtDetails.Text = Manager.CurrentReport.ExceptionMsg;
            ResizeForm();
        }

        private void BtnCloseClick(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnSendClick(object sender, EventArgs e)
        {
            // An empty comment marks the box through the ErrorProvider and stops before anything
            // is copied or sent.
            if (txtComment.Text.Length == 0)
            {
                errProv.SetError(txtComment, Lang.strDescribeError);
                return;
            }
            // Clears a marker left by an earlier empty attempt.
            errProv.SetError(txtComment, string.Empty);

            Manager.CurrentReport.SenderMail = txtMail.Text;
            Manager.CurrentReport.SenderComment = txtComment.Text;
            // The dialog stays open after this call; only the Close button closes it.
            Manager.CurrentReport.GenerateReportAndSendAsync();
        }

        /// <summary>
        /// Rescales a control's position and size relative to a 6×13 base. For example, with a
        /// Width of 8, a Left of 100 becomes 133 after rounding.
        /// </summary>
        private void AdjustBounds(AxHost controlToAdjust)
        {
            // If the AutoScaleDimensions are less that 6,13, the font is small. 
            // If the AutoScaleDimensions are greater that 6,13, the font is large
            // A quirk in winforms causes AutoScaleDimensions returns inconsistent values, because the FontHeight is odd
            // 8 Point Tahoma had FontHeight of 14 and everything is normal (as based on an autoscale basefont of 8, 6, 13)
            // 10 Point Tahoma has a FontHeight of 17 and all the dimensions are based (apparently) on truncated results of 16,.
            // That is the Width/Height of 13/16 and AutoScaleDimensions of 8,3,16.6

            if (CurrentAutoScaleDimensions.Width != 6)
            {
                controlToAdjust.Left = Convert.ToInt32(
                    controlToAdjust.Left*
                    (CurrentAutoScaleDimensions.Width/6));
                // Integer division: a width of 240 at 120 DPI gives 240/120*96 = 192 before the
                // font ratio is applied. Any remainder is dropped.
                controlToAdjust.Width = controlToAdjust.Width/DPIX()*96;
                controlToAdjust.Width = Convert.ToInt32(
                    controlToAdjust.Width*
                    (CurrentAutoScaleDimensions.Width/6));
            }
            if (CurrentAutoScaleDimensions.Height != 13)
            {
                controlToAdjust.Top = Convert.ToInt32(
                    controlToAdjust.Top*
                    (CurrentAutoScaleDimensions.Height/13));
                controlToAdjust.Height = controlToAdjust.Height/DPIY()*96;
                controlToAdjust.Height = Convert.ToInt32(
                    controlToAdjust.Height*
                    (CurrentAutoScaleDimensions.Height/13));
            }
        }

        /// <summary>
        /// Performs DPI calculations on X axis.
        /// Utilized the Windows API (Gdi32.dll).
        /// </summary>
        /// <returns>Integer representing DPI.</returns>
        private int DPIX()
        {
            return DPI(LOGPIXELSX);
        }

        /// <summary>
        /// Performs DPI calculations on Y axis.
        /// Utilized the Windows API (Gdi32.dll).
        /// </summary>
        /// <returns>Integer representing DPI.</returns>
        private int DPIY()
        {
            return DPI(LOGPIXELSY);
        }

        /// <summary>
        /// Performs DPI calculations.
        /// Utilized the Windows API (Gdi32.dll).
        /// </summary>
        /// <returns>Integer representing DPI.</returns>
        private int DPI(int logPixelOrientation)
        {
            // Queries the device context of the whole display for the requested pixels-per-inch
            // index.
            return Convert.ToInt32(GetDeviceCaps(CreateDC("DISPLAY", null, null, IntPtr.Zero), logPixelOrientation));
        }

        /// <summary>
        /// Toggles between the expanded 466×455 and the collapsed 466×340 base sizes, showing or
        /// hiding the detail controls to match.
        /// </summary>
        private void ResizeForm()
        {
            if (_isCollapsed)
            {
                Size = ScaleDpi(466, 455);
                lblDetails.Visible = true;
                txtDetails.Visible = true;
                btnSettings.Visible = true;
                _isCollapsed = false;
            }
            else
            {
                Size = ScaleDpi(466, 340);
                lblDetails.Visible = false;
                txtDetails.Visible = false;
                btnSettings.Visible = false;
                _isCollapsed = true;
            }
        }

        private Size ScaleDpi(int width, int height)
        {
            Size vRes = new Size(width, height);
            return ScaleDpi(vRes);
        }

        /// <summary>
        /// With AutoScaleMode.Dpi, CurrentAutoScaleDimensions reflects the screen DPI, so 120
        /// enlarges by 25% and 144 by 50%. For example, 466×340 becomes 582×425 (582.5 is
        /// truncated) or 699×510. Any other value, or any exception, returns the size unchanged.
        /// </summary>
        private Size ScaleDpi(Size defaultSize)
        {
            try
            {
                if (CurrentAutoScaleDimensions.Height == 120)
                {
                    int vHeightScaled = (int) (defaultSize.Height + (defaultSize.Height*0.25f));
                    int vWidthScaled = (int) (defaultSize.Width + (defaultSize.Width*0.25f));

                    defaultSize = new Size(vWidthScaled, vHeightScaled);
                }
                else if (CurrentAutoScaleDimensions.Height == 144)
                {
                    int vHeightScaled = (int) (defaultSize.Height + (defaultSize.Height*0.50f));
                    int vWidthScaled = (int) (defaultSize.Width + (defaultSize.Width*0.50f));

                    defaultSize = new Size(vWidthScaled, vHeightScaled);
                }
            }
            catch (Exception)
            {
            }
            return defaultSize;
        }

        private void BtnDetailsClick(object sender, EventArgs e)
        {
            ResizeForm();
        }

        private void LblExReportLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Hands Static.strErrorReportLink to the shell, which opens it with its associated
            // handler.
            Process.Start(Static.strErrorReportLink);
        }

        /// <summary>
        /// Copies the report's proxy settings into the dialog. They are written back only when the
        /// dialog returns OK; cancelling leaves the report untouched.
        /// </summary>
        private void BtnSettingsClick(object sender, EventArgs e)
        {
            var vFormProxy = new frmProxy();
            vFormProxy.ProxyServer = Manager.CurrentReport.ProxyServer;
            vFormProxy.ProxyPort = Manager.CurrentReport.ProxyPort;
            vFormProxy.ProxyUser = Manager.CurrentReport.ProxyUser;
            vFormProxy.ProxyPassword = Manager.CurrentReport.ProxyPassword;
            vFormProxy.AutoConfig = Manager.CurrentReport.ProxyAutoConfig;

            if (vFormProxy.ShowDialog() == DialogResult.OK)
            {
                Manager.CurrentReport.ProxyServer = vFormProxy.ProxyServer;
                Manager.CurrentReport.ProxyPort = vFormProxy.ProxyPort;
                Manager.CurrentReport.ProxyUser = vFormProxy.ProxyUser;
                Manager.CurrentReport.ProxyPassword = vFormProxy.ProxyPassword;
                Manager.CurrentReport.ProxyAutoConfig = vFormProxy.AutoConfig;
            }
        }

        /// <summary>
        /// Unlike Send, saving does not require a comment.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Manager.CurrentReport.SenderMail = txtMail.Text;
            Manager.CurrentReport.SenderComment = txtComment.Text;
            Manager.CurrentReport.GenerateReportAndSaveAsync();
        }
    }
}
