using Ixvivel.Common.FormsEx;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ixvivel.RdpManager.Forms
{
    partial class frmInitWizard
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            lblTitle = new DevComponents.DotNetBar.LabelX();
            lblOption = new DevComponents.DotNetBar.LabelX();
            chkPortable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            lblPortableNote = new DevComponents.DotNetBar.LabelX();
            btnRestore = new CommandLinkButton();
            btnNewDatabase = new CommandLinkButton();
            line = new DevComponents.DotNetBar.Controls.Line();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            // 
            // 
            // 
            lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTitle.Location = new System.Drawing.Point(12, 12);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(368, 32);
            lblTitle.TabIndex = 4;
            lblTitle.Text = "Einrichtungsassistent";
            // 
            // lblOption
            // 
            lblOption.AutoSize = true;
            // 
            // 
            // 
            lblOption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblOption.Location = new System.Drawing.Point(51, 50);
            lblOption.Name = "lblOption";
            lblOption.Size = new System.Drawing.Size(140, 15);
            lblOption.TabIndex = 5;
            lblOption.Text = "Bitte wählen Sie eine Option";
            // 
            // chkPortable
            // 
            // 
            // 
            // 
            chkPortable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkPortable.Location = new System.Drawing.Point(51, 201);
            chkPortable.Name = "chkPortable";
            chkPortable.Size = new System.Drawing.Size(306, 23);
            chkPortable.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chkPortable.TabIndex = 6;
            chkPortable.Text = "Portable Installation (Daten im Programmverzeichnis)";
            // 
            // lblPortableNote
            // 
            lblPortableNote.AutoSize = true;
            lblPortableNote.BackColor = System.Drawing.SystemColors.Control;
            // 
            // 
            // 
            lblPortableNote.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblPortableNote.Location = new System.Drawing.Point(16, 263);
            lblPortableNote.Name = "lblPortableNote";
            lblPortableNote.Size = new System.Drawing.Size(341, 15);
            lblPortableNote.TabIndex = 7;
            lblPortableNote.Text = "Der Portable Modus erfordert schreibrechte im Programmverzeichnis!";
            // 
            // btnRestore
            // 
            btnRestore.CommandLinkButtonIcon = CommandLinkButtonIcons.Link;
            btnRestore.Description = "Vorhandene Daten wiederherstellen";
            btnRestore.FlatStyle = FlatStyle.System;
            btnRestore.Location = new System.Drawing.Point(51, 136);
            btnRestore.Name = "btnRestore";
            btnRestore.Size = new System.Drawing.Size(306, 59);
            btnRestore.TabIndex = 2;
            btnRestore.Text = "Datensicherung einspielen";
            btnRestore.UseVisualStyleBackColor = true;
            btnRestore.Click += new System.EventHandler(btnRestore_Click);
            // 
            // btnNewDatabase
            // 
            btnNewDatabase.CommandLinkButtonIcon = CommandLinkButtonIcons.Link;
            btnNewDatabase.Description = "Leere Datenbank erzeugen";
            btnNewDatabase.FlatStyle = FlatStyle.System;
            btnNewDatabase.Location = new System.Drawing.Point(51, 71);
            btnNewDatabase.Name = "btnNewDatabase";
            btnNewDatabase.Size = new System.Drawing.Size(306, 59);
            btnNewDatabase.TabIndex = 1;
            btnNewDatabase.Text = "Neue Datenbank";
            btnNewDatabase.UseVisualStyleBackColor = true;
            btnNewDatabase.Click += new System.EventHandler(btnNewDatabase_Click);
            // 
            // line
            // 
            line.ForeColor = System.Drawing.Color.Silver;
            line.Location = new System.Drawing.Point(-1, 243);
            line.Name = "line";
            line.Size = new System.Drawing.Size(400, 14);
            line.TabIndex = 8;
            line.Text = "line1";
            // 
            // frmInitWizard
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(392, 290);
            Controls.Add(line);
            Controls.Add(lblPortableNote);
            Controls.Add(chkPortable);
            Controls.Add(lblOption);
            Controls.Add(lblTitle);
            Controls.Add(btnRestore);
            Controls.Add(btnNewDatabase);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmInitWizard";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "RDP-Manager - Ersteinrichtung";
            Shown += new System.EventHandler(frmInitWizard_Shown);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private CommandLinkButton btnNewDatabase;
        private CommandLinkButton btnRestore;
        private DevComponents.DotNetBar.LabelX lblTitle;
        private DevComponents.DotNetBar.LabelX lblOption;
        private DevComponents.DotNetBar.LabelX lblPortableNote;
        private DevComponents.DotNetBar.Controls.Line line;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkPortable;
    }
}
