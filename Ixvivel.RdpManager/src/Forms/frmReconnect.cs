/*
 * Lists the connections of a ReconnectInfos collection, each one checked, and after the dialog
 * closes returns through ReconnectList only those still checked. The Connect button (also Enter)
 * closes the dialog with OK, and the Cancel button (also Esc) closes it with Cancel. ReconnectList
 * reads DialogResult, so read it after ShowDialog returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.RdpManager.Components;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Forms
{
    /// <summary>
    /// Asks which connections of the last session are opened again; all are checked at first.
    /// </summary>
    public class frmReconnect : FormBase
    {
        private IContainer components;
        private Label lblQuestion;
        private CheckedListBox lstConnections;
        private Button btnConnect;
        private Button btnCancel;

        public frmReconnect(ReconnectInfos reconnectInfos)
        {
            InitializeComponent();
            Text = MainLng.strReconnectTitle;
            lblQuestion.Text = MainLng.strReconnectQuestion;
            btnConnect.Text = MainLng.strConnect;
            btnCancel.Text = MainLng.strCancel;
            btnConnect.Image = Images.accept;
            btnCancel.Image = Images.cancel;
            Icon = Icons.rdpManager_Icon;

            // The items are the ReconnectInfo objects themselves, shown by their Name property.
            // Every item starts checked, so confirming without changes returns the whole
            // collection.
            lstConnections.DisplayMember = "Name";
            foreach (var info in reconnectInfos)
                lstConnections.Items.Add(info, true);
        }

        /// <summary>
        /// The checked entries once the dialog is confirmed; empty when it was cancelled.
        /// </summary>
        public ReconnectInfos ReconnectList
        {
            get
            {
                var list = new ReconnectInfos();
                // Each read builds a new collection. Any result other than OK, including closing
                // the window, gives an empty one.
                if (DialogResult != DialogResult.OK)
                    return list;

                // CheckedItems keeps list order. An OK with nothing checked also yields an empty
                // collection, the same as a cancel.
                foreach (ReconnectInfo info in lstConnections.CheckedItems)
                    list.Add(info);
                return list;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            lblQuestion = new Label();
            lstConnections = new CheckedListBox();
            btnConnect = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // lblQuestion
            // 
            lblQuestion.Location = new Point(12, 9);
            lblQuestion.Name = "lblQuestion";
            lblQuestion.Size = new Size(360, 30);
            lblQuestion.TabIndex = 0;
            // 
            // lstConnections
            // 
            lstConnections.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstConnections.CheckOnClick = true;
            lstConnections.Location = new Point(12, 42);
            lstConnections.Name = "lstConnections";
            lstConnections.Size = new Size(360, 184);
            lstConnections.TabIndex = 1;
            // 
            // btnConnect
            // 
            btnConnect.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnConnect.DialogResult = DialogResult.OK;
            btnConnect.ImageAlign = ContentAlignment.MiddleLeft;
            btnConnect.Location = new Point(166, 236);
            btnConnect.Name = "btnConnect";
            btnConnect.Size = new Size(100, 26);
            btnConnect.TabIndex = 2;
            btnConnect.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            btnCancel.Location = new Point(272, 236);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 26);
            btnCancel.TabIndex = 3;
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmReconnect
            // 
            AcceptButton = btnConnect;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(384, 274);
            Controls.Add(lblQuestion);
            Controls.Add(lstConnections);
            Controls.Add(btnConnect);
            Controls.Add(btnCancel);
            MinimizeBox = false;
            MaximizeBox = false;
            Name = "frmReconnect";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }
    }
}
