namespace Ixvivel.RdpManager.Tabs
{
    partial class tabRequirementCheck
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tabRequirementCheck));
            this.btnCheckRequirements = new System.Windows.Forms.Button();
            this.panelCheck = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // btnCheckRequirements
            // 
            resources.ApplyResources(this.btnCheckRequirements, "btnCheckRequirements");
            this.btnCheckRequirements.Name = "btnCheckRequirements";
            this.btnCheckRequirements.UseVisualStyleBackColor = true;
            this.btnCheckRequirements.Click += new System.EventHandler(this.BtnCheckRequirementsClick);
            // 
            // panelCheck
            // 
            resources.ApplyResources(this.panelCheck, "panelCheck");
            this.panelCheck.Name = "panelCheck";
            // 
            // tabRequirementCheck
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelCheck);
            this.Controls.Add(this.btnCheckRequirements);
            this.Name = "tabRequirementCheck";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnCheckRequirements;
        private System.Windows.Forms.Panel panelCheck;
    }
}
