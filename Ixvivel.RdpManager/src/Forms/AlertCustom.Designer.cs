namespace Ixvivel.RdpManager.Forms
{
    partial class AlertCustom
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertCustom));
            this._reflImage =  new DevComponents.DotNetBar.Controls.ReflectionImage();
            this._lblHead = new DevComponents.DotNetBar.LabelX();
            this._lblMessage =  new DevComponents.DotNetBar.LabelX();
            this.barBottom = new DevComponents.DotNetBar.Bar();
            this.lblAppLog = new DevComponents.DotNetBar.LabelItem();
            ((System.ComponentModel.ISupportInitialize)(this.barBottom)).BeginInit();
            this.SuspendLayout();
            // 
            // _reflImage
            // 
            this._reflImage.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this._reflImage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._reflImage.Image = ((System.Drawing.Image)(resources.GetObject("_reflImage.Image")));
            this._reflImage.Location = new System.Drawing.Point(8, 8);
            this._reflImage.Name = "_reflImage";
            this._reflImage.Size = new System.Drawing.Size(40, 100);
            this._reflImage.TabIndex = 0;
            // 
            // _lblHead
            // 
            this._lblHead.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this._lblHead.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._lblHead.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblHead.Location = new System.Drawing.Point(54, 34);
            this._lblHead.Name = "_lblHead";
            this._lblHead.Size = new System.Drawing.Size(184, 16);
            this._lblHead.TabIndex = 2;
            this._lblHead.Text = "<b>Es ist ein Fehler aufgetreten</b>";
            // 
            // _lblMessage
            // 
            this._lblMessage.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this._lblMessage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._lblMessage.Location = new System.Drawing.Point(54, 56);
            this._lblMessage.Name = "_lblMessage";
            this._lblMessage.Size = new System.Drawing.Size(218, 53);
            this._lblMessage.TabIndex = 3;
            this._lblMessage.Text = "Using Balloon and other controls included with DotNetBar you can create great loo" +
    "king custom alerts.";
            this._lblMessage.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this._lblMessage.WordWrap = true;
            // 
            // barBottom
            // 
            this.barBottom.AntiAlias = true;
            this.barBottom.BackColor = System.Drawing.Color.Transparent;
            this.barBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barBottom.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barBottom.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblAppLog});
            this.barBottom.Location = new System.Drawing.Point(0, 115);
            this.barBottom.Name = "barBottom";
            this.barBottom.Size = new System.Drawing.Size(280, 21);
            this.barBottom.Stretch = true;
            this.barBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barBottom.TabIndex = 4;
            this.barBottom.TabStop = false;
            this.barBottom.Text = "barInfo";
            // 
            // lblAppLog
            // 
            this.lblAppLog.Image = ((System.Drawing.Image)(resources.GetObject("lblAppLog.Image")));
            this.lblAppLog.Name = "lblAppLog";
            this.lblAppLog.PaddingLeft = 5;
            this.lblAppLog.Text = "Bitte prüfen Sie das Anwendungslog";

            // 
            // AlertCustom
            // 
            this.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.BackColor2 = System.Drawing.Color.FromArgb(201, 217, 239);
            this.BorderColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.CaptionFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.ClientSize = new System.Drawing.Size(280, 136);
            this.Controls.Add(this.barBottom);
            this.Controls.Add(this._lblMessage);
            this.Controls.Add(this._lblHead);
            this.Controls.Add(this._reflImage);
            this.ForeColor = System.Drawing.Color.FromArgb(76, 76, 76);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "AlertCustom";
            this.Style = DevComponents.DotNetBar.eBallonStyle.Office2007Alert;
            ((System.ComponentModel.ISupportInitialize)(this.barBottom)).EndInit();
            this.ResumeLayout(false);


        }
        private DevComponents.DotNetBar.Controls.ReflectionImage _reflImage;
        private DevComponents.DotNetBar.LabelX _lblHead;
        private DevComponents.DotNetBar.LabelX _lblMessage;
        #endregion
        private DevComponents.DotNetBar.Bar barBottom;
        private DevComponents.DotNetBar.LabelItem lblAppLog;
    }
}
