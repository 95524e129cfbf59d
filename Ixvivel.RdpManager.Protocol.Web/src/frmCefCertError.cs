/*
 * Fills a fixed certificate-warning dialog from a CefSharp certificate error and returns the
 * user's choice as the dialog result. The parameterised constructor first builds the controls,
 * then writes into the value labels the URL, the error code, the certificate status, the names,
 * the serial number and the validity dates. Subject and issuer names are read by plain text
 * search. Any field that is not found keeps its "..." placeholder. The Weiter button (also the
 * Enter key) gives OK, and Abbrechen (also Escape) gives Cancel.
 */
using System;
using System.Drawing;
using Ixvivel.RdpManager.Resources;
using CefSharp;
using ComponentFactory.Krypton.Toolkit;

namespace Ixvivel.RdpManager.Protocol.Web
{
    /// <summary>
    /// Web: frmCefCertError 
    /// </summary>
    public partial class frmCefCertError : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        public frmCefCertError()
        {
            InitializeComponent();
        }
        /// <summary>
        /// sslInfo and its certificate are used without a null check, so both must be set.
        /// </summary>
        public frmCefCertError(CefErrorCode errorCode, string requestUrl, ISslInfo sslInfo)
        {
            // Must run before any label is set, because the labels are created there.
            InitializeComponent();

            lblUrl.Text = requestUrl;
            lblError.Text = errorCode.ToString();
            lblDetails.Text = sslInfo.CertStatus.ToString();
            // SimpleName gives the subject's common name, or another name if there is none; false
            // selects the subject, not the issuer.
            lblOwnerCn.Text = sslInfo.X509Certificate.GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.SimpleName, false);

            string subject = sslInfo.X509Certificate.Subject;

            // Only the first match is read. For the subject "CN=host, OU=Web, O=Lab", pos is 12
            // and the next comma is at 15, so len is 3 and the result is "Web".
            if (subject.Contains("OU="))
            {
                int pos = subject.IndexOf("OU=") + 3;
                int len = subject.IndexOf(",", pos) - pos;
                // For the last field there is no following comma, so IndexOf gives -1 and len goes
                // negative; the rest of the string is used instead, giving "Lab" in the example.
                if (len < 0) len = subject.Length - pos;
                if (subject.Length >= len)
                {
                    lblOwnerOu.Text = subject.Substring(pos, len);
                }
            }
            if (subject.Contains("O="))
            {
                int pos = subject.IndexOf("O=") + 2;
                int len = subject.IndexOf(",", pos) - pos;
                if (len < 0) len = subject.Length - pos;
                if (subject.Length >= len)
                {
                    lblOwnerO.Text = subject.Substring(pos, len);
                }
            }
            lblOwnerSn.Text = sslInfo.X509Certificate.SerialNumber;


            string issuer = sslInfo.X509Certificate.Issuer;

            if (issuer.Contains("CN="))
            {
                int pos = issuer.IndexOf("CN=") + 3;
                int len = issuer.IndexOf(",", pos) - pos;
                if (len < 0) len = issuer.Length - pos;
                if (issuer.Length >= len)
                {
                    lblIssuerCn.Text = issuer.Substring(pos, len);
                }
            }
            if (issuer.Contains("OU="))
            {
                int pos = issuer.IndexOf("OU=") + 3;
                int len = issuer.IndexOf(",", pos) - pos;
                if (len < 0) len = issuer.Length - pos;
                if (issuer.Length >= len)
                {
                    lblIssuerOu.Text = issuer.Substring(pos, len);
                }
            }
            if (issuer.Contains("O="))
            {
                int pos = issuer.IndexOf("O=") + 2;
                int len = issuer.IndexOf(",", pos) - pos;
                if (len < 0) len = issuer.Length - pos;
                if (issuer.Length >= len)
                {
                    lblIssuerO.Text = issuer.Substring(pos, len);
                }
            }

            // ToLongDateString formats the dates in the current culture, without the time of day.
            lblValidFrom.Text = sslInfo.X509Certificate.NotBefore.ToLongDateString();
            lblValidTo.Text = sslInfo.X509Certificate.NotAfter.ToLongDateString();

            this.picWarn.Image = Images.warning_32;
            this.btnCancel.Image = Images.cancel;
            this.btnNext.Image = Images.accept;
        }
        #region Events
        /// <summary>
        /// Setting DialogResult on a form shown modally closes it and returns OK to the caller.
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
		private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
		#endregion
    }
}
