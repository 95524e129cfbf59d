/*
 * Settings panel for the web protocol with no options; it only shows a notice label and reports
 * its connection-type GUID.
 */
using System;
using Ixvivel.RdpManager.Interface.ConfigBase;

namespace Ixvivel.RdpManager.Protocol.Web {
  public partial class WebConfigConfiguration : UcConfigurationBase {
    public override Guid ConnectionType => new Guid("8FC21DE3-EA31-4125-97F7-E191BA32EE9B");

    public WebConfigConfiguration() {
      this.InitializeComponent();
    }
  }
}
