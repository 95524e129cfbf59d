namespace Ixvivel.RdpManager.Protocol.Rdp
{
    partial class RdpConfigConfiguration
    {
        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RdpConfigConfiguration));
            this.chkLogoffDefault = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpHyperV = new System.Windows.Forms.GroupBox();
            this.lblVmAutoRefreshSec = new DevComponents.DotNetBar.LabelX();
            this.lblVmAutoRefresh = new DevComponents.DotNetBar.LabelX();
            this.intVmAutoRefresh = new DevComponents.Editors.IntegerInput();
            this.chkVmAutoRefresh = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblHyperVResourceSec = new DevComponents.DotNetBar.LabelX();
            this.lblHyperVResourceIntervall = new DevComponents.DotNetBar.LabelX();
            this.intHyperVResourceIntervall = new DevComponents.Editors.IntegerInput();
            this.chkShowResourceInfo = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkLogoffShortcut = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkAutoReconnect = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkHighDpi = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpHyperV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intVmAutoRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intHyperVResourceIntervall)).BeginInit();
            this.SuspendLayout();
            // 
            // chkLogoffDefault
            // 
            resources.ApplyResources(this.chkLogoffDefault, "chkLogoffDefault");
            // 
            // 
            // 
            this.chkLogoffDefault.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkLogoffDefault.Name = "chkLogoffDefault";
            this.chkLogoffDefault.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // grpHyperV
            // 
            resources.ApplyResources(this.grpHyperV, "grpHyperV");
            this.grpHyperV.Controls.Add(this.lblVmAutoRefreshSec);
            this.grpHyperV.Controls.Add(this.lblVmAutoRefresh);
            this.grpHyperV.Controls.Add(this.intVmAutoRefresh);
            this.grpHyperV.Controls.Add(this.chkVmAutoRefresh);
            this.grpHyperV.Controls.Add(this.lblHyperVResourceSec);
            this.grpHyperV.Controls.Add(this.lblHyperVResourceIntervall);
            this.grpHyperV.Controls.Add(this.intHyperVResourceIntervall);
            this.grpHyperV.Controls.Add(this.chkShowResourceInfo);
            this.grpHyperV.Name = "grpHyperV";
            this.grpHyperV.TabStop = false;
            // 
            // lblVmAutoRefreshSec
            // 
            resources.ApplyResources(this.lblVmAutoRefreshSec, "lblVmAutoRefreshSec");
            // 
            // 
            // 
            this.lblVmAutoRefreshSec.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVmAutoRefreshSec.Name = "lblVmAutoRefreshSec";
            // 
            // lblVmAutoRefresh
            // 
            resources.ApplyResources(this.lblVmAutoRefresh, "lblVmAutoRefresh");
            // 
            // 
            // 
            this.lblVmAutoRefresh.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVmAutoRefresh.Name = "lblVmAutoRefresh";
            // 
            // intVmAutoRefresh
            // 
            resources.ApplyResources(this.intVmAutoRefresh, "intVmAutoRefresh");
            // 
            // 
            // 
            this.intVmAutoRefresh.BackgroundStyle.Class = "DateTimeInputBackground";
            this.intVmAutoRefresh.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.intVmAutoRefresh.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("intVmAutoRefresh.ButtonCalculator.DisplayPosition")));
            this.intVmAutoRefresh.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("intVmAutoRefresh.ButtonCalculator.Image")));
            this.intVmAutoRefresh.ButtonCalculator.Text = resources.GetString("intVmAutoRefresh.ButtonCalculator.Text");
            this.intVmAutoRefresh.ButtonCalculator.Tooltip = resources.GetString("intVmAutoRefresh.ButtonCalculator.Tooltip");
            // 
            // 
            // 
            this.intVmAutoRefresh.ButtonClear.DisplayPosition = ((int)(resources.GetObject("intVmAutoRefresh.ButtonClear.DisplayPosition")));
            this.intVmAutoRefresh.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("intVmAutoRefresh.ButtonClear.Image")));
            this.intVmAutoRefresh.ButtonClear.Text = resources.GetString("intVmAutoRefresh.ButtonClear.Text");
            this.intVmAutoRefresh.ButtonClear.Tooltip = resources.GetString("intVmAutoRefresh.ButtonClear.Tooltip");
            // 
            // 
            // 
            this.intVmAutoRefresh.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("intVmAutoRefresh.ButtonCustom.DisplayPosition")));
            this.intVmAutoRefresh.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("intVmAutoRefresh.ButtonCustom.Image")));
            this.intVmAutoRefresh.ButtonCustom.Text = resources.GetString("intVmAutoRefresh.ButtonCustom.Text");
            this.intVmAutoRefresh.ButtonCustom.Tooltip = resources.GetString("intVmAutoRefresh.ButtonCustom.Tooltip");
            // 
            // 
            // 
            this.intVmAutoRefresh.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("intVmAutoRefresh.ButtonCustom2.DisplayPosition")));
            this.intVmAutoRefresh.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("intVmAutoRefresh.ButtonCustom2.Image")));
            this.intVmAutoRefresh.ButtonCustom2.Text = resources.GetString("intVmAutoRefresh.ButtonCustom2.Text");
            this.intVmAutoRefresh.ButtonCustom2.Tooltip = resources.GetString("intVmAutoRefresh.ButtonCustom2.Tooltip");
            // 
            // 
            // 
            this.intVmAutoRefresh.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("intVmAutoRefresh.ButtonDropDown.DisplayPosition")));
            this.intVmAutoRefresh.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("intVmAutoRefresh.ButtonDropDown.Image")));
            this.intVmAutoRefresh.ButtonDropDown.Text = resources.GetString("intVmAutoRefresh.ButtonDropDown.Text");
            this.intVmAutoRefresh.ButtonDropDown.Tooltip = resources.GetString("intVmAutoRefresh.ButtonDropDown.Tooltip");
            // 
            // 
            // 
            this.intVmAutoRefresh.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("intVmAutoRefresh.ButtonFreeText.DisplayPosition")));
            this.intVmAutoRefresh.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("intVmAutoRefresh.ButtonFreeText.Image")));
            this.intVmAutoRefresh.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.intVmAutoRefresh.ButtonFreeText.Text = resources.GetString("intVmAutoRefresh.ButtonFreeText.Text");
            this.intVmAutoRefresh.ButtonFreeText.Tooltip = resources.GetString("intVmAutoRefresh.ButtonFreeText.Tooltip");
            this.intVmAutoRefresh.MaxValue = 360;
            this.intVmAutoRefresh.MinValue = 1;
            this.intVmAutoRefresh.Name = "intVmAutoRefresh";
            this.intVmAutoRefresh.ShowUpDown = true;
            this.intVmAutoRefresh.Value = 30;
            // 
            // chkVmAutoRefresh
            // 
            resources.ApplyResources(this.chkVmAutoRefresh, "chkVmAutoRefresh");
            // 
            // 
            // 
            this.chkVmAutoRefresh.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkVmAutoRefresh.Name = "chkVmAutoRefresh";
            this.chkVmAutoRefresh.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblHyperVResourceSec
            // 
            resources.ApplyResources(this.lblHyperVResourceSec, "lblHyperVResourceSec");
            // 
            // 
            // 
            this.lblHyperVResourceSec.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblHyperVResourceSec.Name = "lblHyperVResourceSec";
            // 
            // lblHyperVResourceIntervall
            // 
            resources.ApplyResources(this.lblHyperVResourceIntervall, "lblHyperVResourceIntervall");
            // 
            // 
            // 
            this.lblHyperVResourceIntervall.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblHyperVResourceIntervall.Name = "lblHyperVResourceIntervall";
            // 
            // intHyperVResourceIntervall
            // 
            resources.ApplyResources(this.intHyperVResourceIntervall, "intHyperVResourceIntervall");
            // 
            // 
            // 
            this.intHyperVResourceIntervall.BackgroundStyle.Class = "DateTimeInputBackground";
            this.intHyperVResourceIntervall.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.intHyperVResourceIntervall.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("intHyperVResourceIntervall.ButtonCalculator.DisplayPosition")));
            this.intHyperVResourceIntervall.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("intHyperVResourceIntervall.ButtonCalculator.Image")));
            this.intHyperVResourceIntervall.ButtonCalculator.Text = resources.GetString("intHyperVResourceIntervall.ButtonCalculator.Text");
            this.intHyperVResourceIntervall.ButtonCalculator.Tooltip = resources.GetString("intHyperVResourceIntervall.ButtonCalculator.Tooltip");
            // 
            // 
            // 
            this.intHyperVResourceIntervall.ButtonClear.DisplayPosition = ((int)(resources.GetObject("intHyperVResourceIntervall.ButtonClear.DisplayPosition")));
            this.intHyperVResourceIntervall.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("intHyperVResourceIntervall.ButtonClear.Image")));
            this.intHyperVResourceIntervall.ButtonClear.Text = resources.GetString("intHyperVResourceIntervall.ButtonClear.Text");
            this.intHyperVResourceIntervall.ButtonClear.Tooltip = resources.GetString("intHyperVResourceIntervall.ButtonClear.Tooltip");
            // 
            // 
            // 
            this.intHyperVResourceIntervall.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("intHyperVResourceIntervall.ButtonCustom.DisplayPosition")));
            this.intHyperVResourceIntervall.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("intHyperVResourceIntervall.ButtonCustom.Image")));
            this.intHyperVResourceIntervall.ButtonCustom.Text = resources.GetString("intHyperVResourceIntervall.ButtonCustom.Text");
            this.intHyperVResourceIntervall.ButtonCustom.Tooltip = resources.GetString("intHyperVResourceIntervall.ButtonCustom.Tooltip");
            // 
            // 
            // 
            this.intHyperVResourceIntervall.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("intHyperVResourceIntervall.ButtonCustom2.DisplayPosition")));
            this.intHyperVResourceIntervall.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("intHyperVResourceIntervall.ButtonCustom2.Image")));
            this.intHyperVResourceIntervall.ButtonCustom2.Text = resources.GetString("intHyperVResourceIntervall.ButtonCustom2.Text");
            this.intHyperVResourceIntervall.ButtonCustom2.Tooltip = resources.GetString("intHyperVResourceIntervall.ButtonCustom2.Tooltip");
            // 
            // 
            // 
            this.intHyperVResourceIntervall.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("intHyperVResourceIntervall.ButtonDropDown.DisplayPosition")));
            this.intHyperVResourceIntervall.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("intHyperVResourceIntervall.ButtonDropDown.Image")));
            this.intHyperVResourceIntervall.ButtonDropDown.Text = resources.GetString("intHyperVResourceIntervall.ButtonDropDown.Text");
            this.intHyperVResourceIntervall.ButtonDropDown.Tooltip = resources.GetString("intHyperVResourceIntervall.ButtonDropDown.Tooltip");
            // 
            // 
            // 
            this.intHyperVResourceIntervall.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("intHyperVResourceIntervall.ButtonFreeText.DisplayPosition")));
            this.intHyperVResourceIntervall.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("intHyperVResourceIntervall.ButtonFreeText.Image")));
            this.intHyperVResourceIntervall.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.intHyperVResourceIntervall.ButtonFreeText.Text = resources.GetString("intHyperVResourceIntervall.ButtonFreeText.Text");
            this.intHyperVResourceIntervall.ButtonFreeText.Tooltip = resources.GetString("intHyperVResourceIntervall.ButtonFreeText.Tooltip");
            this.intHyperVResourceIntervall.MaxValue = 120;
            this.intHyperVResourceIntervall.MinValue = 1;
            this.intHyperVResourceIntervall.Name = "intHyperVResourceIntervall";
            this.intHyperVResourceIntervall.ShowUpDown = true;
            this.intHyperVResourceIntervall.Value = 5;
            // 
            // chkShowResourceInfo
            // 
            resources.ApplyResources(this.chkShowResourceInfo, "chkShowResourceInfo");
            // 
            // 
            // 
            this.chkShowResourceInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkShowResourceInfo.Name = "chkShowResourceInfo";
            this.chkShowResourceInfo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // chkLogoffShortcut
            // 
            resources.ApplyResources(this.chkLogoffShortcut, "chkLogoffShortcut");
            // 
            // 
            // 
            this.chkLogoffShortcut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkLogoffShortcut.Name = "chkLogoffShortcut";
            this.chkLogoffShortcut.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // chkAutoReconnect
            // 
            resources.ApplyResources(this.chkAutoReconnect, "chkAutoReconnect");
            // 
            // 
            // 
            this.chkAutoReconnect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkAutoReconnect.Name = "chkAutoReconnect";
            this.chkAutoReconnect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // chkHighDpi
            // 
            resources.ApplyResources(this.chkHighDpi, "chkHighDpi");
            // 
            // 
            // 
            this.chkHighDpi.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkHighDpi.Name = "chkHighDpi";
            this.chkHighDpi.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // RdpConfigConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chkHighDpi);
            this.Controls.Add(this.chkAutoReconnect);
            this.Controls.Add(this.chkLogoffShortcut);
            this.Controls.Add(this.grpHyperV);
            this.Controls.Add(this.chkLogoffDefault);
            this.Name = "RdpConfigConfiguration";
            this.grpHyperV.ResumeLayout(false);
            this.grpHyperV.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intVmAutoRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intHyperVResourceIntervall)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevComponents.DotNetBar.Controls.CheckBoxX chkLogoffDefault;
        private System.Windows.Forms.GroupBox grpHyperV;
        private DevComponents.DotNetBar.LabelX lblHyperVResourceSec;
        private DevComponents.DotNetBar.LabelX lblHyperVResourceIntervall;
        private DevComponents.Editors.IntegerInput intHyperVResourceIntervall;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkShowResourceInfo;
        private DevComponents.DotNetBar.LabelX lblVmAutoRefreshSec;
        private DevComponents.DotNetBar.LabelX lblVmAutoRefresh;
        private DevComponents.Editors.IntegerInput intVmAutoRefresh;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkVmAutoRefresh;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkLogoffShortcut;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkAutoReconnect;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkHighDpi;
    }
}
