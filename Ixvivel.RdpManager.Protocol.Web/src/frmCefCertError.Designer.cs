namespace Ixvivel.RdpManager.Protocol.Web
{
    partial class frmCefCertError
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblUrlDesc = new DevComponents.DotNetBar.LabelX();
            this.lblUrl = new DevComponents.DotNetBar.LabelX();
            this.lblError = new DevComponents.DotNetBar.LabelX();
            this.lblErrorDesc = new DevComponents.DotNetBar.LabelX();
            this.lblOwnerCn = new DevComponents.DotNetBar.LabelX();
            this.lblOwnerCnDesc = new DevComponents.DotNetBar.LabelX();
            this.lblTitleOwner = new DevComponents.DotNetBar.LabelX();
            this.lblOwnerO = new DevComponents.DotNetBar.LabelX();
            this.lblOwnerODesc = new DevComponents.DotNetBar.LabelX();
            this.lblOwnerOu = new DevComponents.DotNetBar.LabelX();
            this.lblOwnerOuDesc = new DevComponents.DotNetBar.LabelX();
            this.lblOwnerSn = new DevComponents.DotNetBar.LabelX();
            this.lblOwnerSerDesc = new DevComponents.DotNetBar.LabelX();
            this.lblIssuerOu = new DevComponents.DotNetBar.LabelX();
            this.lblIssuerOuDesc = new DevComponents.DotNetBar.LabelX();
            this.lblIssuerO = new DevComponents.DotNetBar.LabelX();
            this.lblIssuerODesc = new DevComponents.DotNetBar.LabelX();
            this.Issuer = new DevComponents.DotNetBar.LabelX();
            this.lblIssuerCn = new DevComponents.DotNetBar.LabelX();
            this.lblIssuerCnDesc = new DevComponents.DotNetBar.LabelX();
            this.lblValidTo = new DevComponents.DotNetBar.LabelX();
            this.ValidToDesc = new DevComponents.DotNetBar.LabelX();
            this.Valid = new DevComponents.DotNetBar.LabelX();
            this.lblValidFrom = new DevComponents.DotNetBar.LabelX();
            this.ValidStartDesc = new DevComponents.DotNetBar.LabelX();
            this.picWarn = new System.Windows.Forms.PictureBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblDetails = new DevComponents.DotNetBar.LabelX();
            this.lblDetailsDesc = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.picWarn)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUrlDesc
            // 
            this.lblUrlDesc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUrlDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUrlDesc.Location = new System.Drawing.Point(12, 12);
            this.lblUrlDesc.Name = "lblUrlDesc";
            this.lblUrlDesc.Size = new System.Drawing.Size(116, 15);
            this.lblUrlDesc.TabIndex = 0;
            this.lblUrlDesc.Text = "Adresse";
            // 
            // lblUrl
            // 
            this.lblUrl.AutoSize = true;
            this.lblUrl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUrl.Location = new System.Drawing.Point(177, 11);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(48, 17);
            this.lblUrl.TabIndex = 1;
            this.lblUrl.Text = "http://...";
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblError.Location = new System.Drawing.Point(177, 50);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(12, 15);
            this.lblError.TabIndex = 3;
            this.lblError.Text = "...";
            // 
            // lblErrorDesc
            // 
            this.lblErrorDesc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblErrorDesc.Location = new System.Drawing.Point(12, 50);
            this.lblErrorDesc.Name = "lblErrorDesc";
            this.lblErrorDesc.Size = new System.Drawing.Size(116, 15);
            this.lblErrorDesc.TabIndex = 2;
            this.lblErrorDesc.Text = "Fehler";
            // 
            // lblOwnerCn
            // 
            this.lblOwnerCn.AutoSize = true;
            this.lblOwnerCn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOwnerCn.Location = new System.Drawing.Point(177, 129);
            this.lblOwnerCn.Name = "lblOwnerCn";
            this.lblOwnerCn.Size = new System.Drawing.Size(12, 15);
            this.lblOwnerCn.TabIndex = 5;
            this.lblOwnerCn.Text = "...";
            // 
            // lblOwnerCnDesc
            // 
            this.lblOwnerCnDesc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOwnerCnDesc.Location = new System.Drawing.Point(12, 129);
            this.lblOwnerCnDesc.Name = "lblOwnerCnDesc";
            this.lblOwnerCnDesc.Size = new System.Drawing.Size(159, 15);
            this.lblOwnerCnDesc.TabIndex = 4;
            this.lblOwnerCnDesc.Text = "Allgemeiner Name (CN)";
            // 
            // lblTitleOwner
            // 
            this.lblTitleOwner.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTitleOwner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleOwner.Location = new System.Drawing.Point(12, 92);
            this.lblTitleOwner.Name = "lblTitleOwner";
            this.lblTitleOwner.Size = new System.Drawing.Size(116, 31);
            this.lblTitleOwner.TabIndex = 6;
            this.lblTitleOwner.Text = "Ausgestellt für";
            // 
            // lblOwnerO
            // 
            this.lblOwnerO.AutoSize = true;
            this.lblOwnerO.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOwnerO.Location = new System.Drawing.Point(177, 150);
            this.lblOwnerO.Name = "lblOwnerO";
            this.lblOwnerO.Size = new System.Drawing.Size(12, 15);
            this.lblOwnerO.TabIndex = 8;
            this.lblOwnerO.Text = "...";
            // 
            // lblOwnerODesc
            // 
            this.lblOwnerODesc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOwnerODesc.Location = new System.Drawing.Point(12, 150);
            this.lblOwnerODesc.Name = "lblOwnerODesc";
            this.lblOwnerODesc.Size = new System.Drawing.Size(116, 15);
            this.lblOwnerODesc.TabIndex = 7;
            this.lblOwnerODesc.Text = "Organisation (O)";
            // 
            // lblOwnerOu
            // 
            this.lblOwnerOu.AutoSize = true;
            this.lblOwnerOu.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOwnerOu.Location = new System.Drawing.Point(177, 171);
            this.lblOwnerOu.Name = "lblOwnerOu";
            this.lblOwnerOu.Size = new System.Drawing.Size(12, 15);
            this.lblOwnerOu.TabIndex = 10;
            this.lblOwnerOu.Text = "...";
            // 
            // lblOwnerOuDesc
            // 
            this.lblOwnerOuDesc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOwnerOuDesc.Location = new System.Drawing.Point(12, 171);
            this.lblOwnerOuDesc.Name = "lblOwnerOuDesc";
            this.lblOwnerOuDesc.Size = new System.Drawing.Size(159, 15);
            this.lblOwnerOuDesc.TabIndex = 9;
            this.lblOwnerOuDesc.Text = "Organisationseinheit (OU)";
            // 
            // lblOwnerSn
            // 
            this.lblOwnerSn.AutoSize = true;
            this.lblOwnerSn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOwnerSn.Location = new System.Drawing.Point(177, 192);
            this.lblOwnerSn.Name = "lblOwnerSn";
            this.lblOwnerSn.Size = new System.Drawing.Size(12, 15);
            this.lblOwnerSn.TabIndex = 12;
            this.lblOwnerSn.Text = "...";
            // 
            // lblOwnerSerDesc
            // 
            this.lblOwnerSerDesc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOwnerSerDesc.Location = new System.Drawing.Point(12, 192);
            this.lblOwnerSerDesc.Name = "lblOwnerSerDesc";
            this.lblOwnerSerDesc.Size = new System.Drawing.Size(159, 15);
            this.lblOwnerSerDesc.TabIndex = 11;
            this.lblOwnerSerDesc.Text = "Seriennummer";
            // 
            // lblIssuerOu
            // 
            this.lblIssuerOu.AutoSize = true;
            this.lblIssuerOu.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblIssuerOu.Location = new System.Drawing.Point(177, 302);
            this.lblIssuerOu.Name = "lblIssuerOu";
            this.lblIssuerOu.Size = new System.Drawing.Size(12, 15);
            this.lblIssuerOu.TabIndex = 19;
            this.lblIssuerOu.Text = "...";
            // 
            // lblIssuerOuDesc
            // 
            this.lblIssuerOuDesc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblIssuerOuDesc.Location = new System.Drawing.Point(12, 302);
            this.lblIssuerOuDesc.Name = "lblIssuerOuDesc";
            this.lblIssuerOuDesc.Size = new System.Drawing.Size(159, 15);
            this.lblIssuerOuDesc.TabIndex = 18;
            this.lblIssuerOuDesc.Text = "Organisationseinheit (OU)";
            // 
            // lblIssuerO
            // 
            this.lblIssuerO.AutoSize = true;
            this.lblIssuerO.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblIssuerO.Location = new System.Drawing.Point(177, 281);
            this.lblIssuerO.Name = "lblIssuerO";
            this.lblIssuerO.Size = new System.Drawing.Size(12, 15);
            this.lblIssuerO.TabIndex = 17;
            this.lblIssuerO.Text = "...";
            // 
            // lblIssuerODesc
            // 
            this.lblIssuerODesc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblIssuerODesc.Location = new System.Drawing.Point(12, 281);
            this.lblIssuerODesc.Name = "lblIssuerODesc";
            this.lblIssuerODesc.Size = new System.Drawing.Size(116, 15);
            this.lblIssuerODesc.TabIndex = 16;
            this.lblIssuerODesc.Text = "Organisation (O)";
            // 
            // Issuer
            // 
            this.Issuer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Issuer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Issuer.Location = new System.Drawing.Point(12, 223);
            this.Issuer.Name = "Issuer";
            this.Issuer.Size = new System.Drawing.Size(116, 31);
            this.Issuer.TabIndex = 15;
            this.Issuer.Text = "Ausgestellt von";
            // 
            // lblIssuerCn
            // 
            this.lblIssuerCn.AutoSize = true;
            this.lblIssuerCn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblIssuerCn.Location = new System.Drawing.Point(177, 260);
            this.lblIssuerCn.Name = "lblIssuerCn";
            this.lblIssuerCn.Size = new System.Drawing.Size(12, 15);
            this.lblIssuerCn.TabIndex = 14;
            this.lblIssuerCn.Text = "...";
            // 
            // lblIssuerCnDesc
            // 
            this.lblIssuerCnDesc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblIssuerCnDesc.Location = new System.Drawing.Point(12, 260);
            this.lblIssuerCnDesc.Name = "lblIssuerCnDesc";
            this.lblIssuerCnDesc.Size = new System.Drawing.Size(159, 15);
            this.lblIssuerCnDesc.TabIndex = 13;
            this.lblIssuerCnDesc.Text = "Allgemeiner Name (CN)";
            // 
            // lblValidTo
            // 
            this.lblValidTo.AutoSize = true;
            this.lblValidTo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblValidTo.Location = new System.Drawing.Point(177, 393);
            this.lblValidTo.Name = "lblValidTo";
            this.lblValidTo.Size = new System.Drawing.Size(12, 15);
            this.lblValidTo.TabIndex = 24;
            this.lblValidTo.Text = "...";
            // 
            // ValidToDesc
            // 
            this.ValidToDesc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ValidToDesc.Location = new System.Drawing.Point(12, 393);
            this.ValidToDesc.Name = "ValidToDesc";
            this.ValidToDesc.Size = new System.Drawing.Size(116, 15);
            this.ValidToDesc.TabIndex = 23;
            this.ValidToDesc.Text = "Gültig bis";
            // 
            // Valid
            // 
            this.Valid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Valid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Valid.Location = new System.Drawing.Point(12, 335);
            this.Valid.Name = "Valid";
            this.Valid.Size = new System.Drawing.Size(116, 31);
            this.Valid.TabIndex = 22;
            this.Valid.Text = "Gültigkeitsdauer";
            // 
            // lblValidFrom
            // 
            this.lblValidFrom.AutoSize = true;
            this.lblValidFrom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblValidFrom.Location = new System.Drawing.Point(177, 372);
            this.lblValidFrom.Name = "lblValidFrom";
            this.lblValidFrom.Size = new System.Drawing.Size(12, 15);
            this.lblValidFrom.TabIndex = 21;
            this.lblValidFrom.Text = "...";
            // 
            // ValidStartDesc
            // 
            this.ValidStartDesc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ValidStartDesc.Location = new System.Drawing.Point(12, 372);
            this.ValidStartDesc.Name = "ValidStartDesc";
            this.ValidStartDesc.Size = new System.Drawing.Size(159, 15);
            this.ValidStartDesc.TabIndex = 20;
            this.ValidStartDesc.Text = "Beginnt mit";
            // 
            // picWarn
            // 
            this.picWarn.Location = new System.Drawing.Point(448, 12);
            this.picWarn.Name = "picWarn";
            this.picWarn.Size = new System.Drawing.Size(32, 32);
            this.picWarn.TabIndex = 25;
            this.picWarn.TabStop = false;
            // 
            // btnNext
            // 
            this.btnNext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNext.Location = new System.Drawing.Point(393, 444);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(87, 23);
            this.btnNext.TabIndex = 26;
            this.btnNext.Text = "Weiter";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(300, 444);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 23);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblDetails
            // 
            this.lblDetails.AutoSize = true;
            this.lblDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDetails.Location = new System.Drawing.Point(177, 71);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new System.Drawing.Size(12, 15);
            this.lblDetails.TabIndex = 29;
            this.lblDetails.Text = "...";
            // 
            // lblDetailsDesc
            // 
            this.lblDetailsDesc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDetailsDesc.Location = new System.Drawing.Point(12, 71);
            this.lblDetailsDesc.Name = "lblDetailsDesc";
            this.lblDetailsDesc.Size = new System.Drawing.Size(116, 15);
            this.lblDetailsDesc.TabIndex = 28;
            this.lblDetailsDesc.Text = "Fehler";
            // 
            // frmCefCertError
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(492, 479);
            this.Controls.Add(this.lblDetails);
            this.Controls.Add(this.lblDetailsDesc);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.picWarn);
            this.Controls.Add(this.lblValidTo);
            this.Controls.Add(this.ValidToDesc);
            this.Controls.Add(this.Valid);
            this.Controls.Add(this.lblValidFrom);
            this.Controls.Add(this.ValidStartDesc);
            this.Controls.Add(this.lblIssuerOu);
            this.Controls.Add(this.lblIssuerOuDesc);
            this.Controls.Add(this.lblIssuerO);
            this.Controls.Add(this.lblIssuerODesc);
            this.Controls.Add(this.Issuer);
            this.Controls.Add(this.lblIssuerCn);
            this.Controls.Add(this.lblIssuerCnDesc);
            this.Controls.Add(this.lblOwnerSn);
            this.Controls.Add(this.lblOwnerSerDesc);
            this.Controls.Add(this.lblOwnerOu);
            this.Controls.Add(this.lblOwnerOuDesc);
            this.Controls.Add(this.lblOwnerO);
            this.Controls.Add(this.lblOwnerODesc);
            this.Controls.Add(this.lblTitleOwner);
            this.Controls.Add(this.lblOwnerCn);
            this.Controls.Add(this.lblOwnerCnDesc);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.lblErrorDesc);
            this.Controls.Add(this.lblUrl);
            this.Controls.Add(this.lblUrlDesc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCefCertError";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Zertifikatsfehler";
            ((System.ComponentModel.ISupportInitialize)(this.picWarn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevComponents.DotNetBar.LabelX lblUrlDesc;
        private DevComponents.DotNetBar.LabelX lblUrl;
        private DevComponents.DotNetBar.LabelX lblError;
        private DevComponents.DotNetBar.LabelX lblErrorDesc;
        private DevComponents.DotNetBar.LabelX lblOwnerCn;
        private DevComponents.DotNetBar.LabelX lblOwnerCnDesc;
        private DevComponents.DotNetBar.LabelX lblTitleOwner;
        private DevComponents.DotNetBar.LabelX lblOwnerO;
        private DevComponents.DotNetBar.LabelX lblOwnerODesc;
        private DevComponents.DotNetBar.LabelX lblOwnerOu;
        private DevComponents.DotNetBar.LabelX lblOwnerOuDesc;
        private DevComponents.DotNetBar.LabelX lblOwnerSn;
        private DevComponents.DotNetBar.LabelX lblOwnerSerDesc;
        private DevComponents.DotNetBar.LabelX lblIssuerOu;
        private DevComponents.DotNetBar.LabelX lblIssuerOuDesc;
        private DevComponents.DotNetBar.LabelX lblIssuerO;
        private DevComponents.DotNetBar.LabelX lblIssuerODesc;
        private DevComponents.DotNetBar.LabelX Issuer;
        private DevComponents.DotNetBar.LabelX lblIssuerCn;
        private DevComponents.DotNetBar.LabelX lblIssuerCnDesc;
        private DevComponents.DotNetBar.LabelX lblValidTo;
        private DevComponents.DotNetBar.LabelX ValidToDesc;
        private DevComponents.DotNetBar.LabelX Valid;
        private DevComponents.DotNetBar.LabelX lblValidFrom;
        private DevComponents.DotNetBar.LabelX ValidStartDesc;
        private System.Windows.Forms.PictureBox picWarn;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
        private DevComponents.DotNetBar.LabelX lblDetails;
        private DevComponents.DotNetBar.LabelX lblDetailsDesc;
    }
}
