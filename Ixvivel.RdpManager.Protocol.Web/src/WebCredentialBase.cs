/*
 * Serializable credential pair for web connections: the base credential carries the web GUID and
 * starts with an empty WebCredential that holds the auto-entry flag, field ids and authentication
 * mode.
 */
using System;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Protocol.Web {
  [Serializable]
  public class WebCredentialBase : CredentialBase {
    public override Guid CredentialType => new Guid("{8FC21DE3-EA31-4125-97F7-E191BA32EE9B}");

    public WebCredentialBase() {
      this.BinaryCredentials = new WebCredential();
    }
  }

  [Serializable]
  public class WebCredential : BinaryCredentialBase {
    public bool AutoEnter { get; set; }

    public string UserId { get; set; }

    public string PassId { get; set; }

    public AuthenticationModes AuthenticationMode { get; set; }
  }
}
