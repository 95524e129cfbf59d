namespace Ixvivel.RdpManager.Tabs
{
    partial class tabNews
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tabNews));
            this.newsCheckWorker = new System.ComponentModel.BackgroundWorker();
            this.newsBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // newsBrowser
            // 
            resources.ApplyResources(this.newsBrowser, "newsBrowser");
            this.newsBrowser.Name = "newsBrowser";
            // 
            // tabNews
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.newsBrowser);
            this.Name = "tabNews";
            this.ResumeLayout(false);
        }

        private System.ComponentModel.BackgroundWorker newsCheckWorker;
        private System.Windows.Forms.WebBrowser newsBrowser;
    }
}
