/*
 * Edits an RDP connection's name, target host and Hyper-V host flag. InitOnce creates a connection
 * when none is set, marks it new, and binds the text boxes to the connection and the checkbox to
 * its additional settings. GetConnectionObj then returns the connection with those settings
 * attached. For a new connection, typing a name copies it into the target until the target box has
 * been entered. Target text that contains a disallowed character is cut back from its end.
 */
using Ixvivel.RdpManager.Interface.ConfigBase;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.RdpCommon;
using Ixvivel.RdpManager.Resources;
using Mui = Ixvivel.RdpManager.Resources.Mui;
using System;
using System.Windows.Forms;

namespace Ixvivel.RdpManager.Protocol.Rdp
{
  public partial class RdpConfigGeneral : UcGeneralBase
  {
    /// <summary>
    /// Additional settings bound to the Hyper-V checkbox; they are attached to the connection only
    /// when GetConnectionObj runs.
    /// </summary>
    private RdpAdditional _additional;

    public RdpConfigGeneral()
    {
      ConnectionName = Mui.Protocol.rdpStrProtocolName;
      InitializeComponent();
    }

    public override Guid ConnectionType
    {
      get
      {
        return new Guid("604B598C-A359-4CD0-81FD-96298ABB962D");
      }
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);
      if (Visible)
        txtConName.Focus();
    }

    public override ConnectionBase GetConnectionObj()
    {
      _currentConnection.Additional = _additional;
      return _currentConnection;
    }

    public override void InitOnVisible()
    {
      txtConTarget.Focus();
    }

    public override void InitOnce()
    {
      if (_currentConnection == null)
      {
        _currentConnection = new RdpConnection();
        newCon = true;
      }

      // An Additional of another type gives null from the as cast, so a fresh RdpAdditional
      // replaces it.
      if (_currentConnection.Additional != null)
        _additional = _currentConnection.Additional as RdpAdditional;

      if (_additional == null)
        _additional = new RdpAdditional();

      chkHyperVHost.DataBindings.Clear();
      chkHyperVHost.DataBindings.Add("Checked", _additional, "IsHyperVHost");

      txtConTarget.DataBindings.Clear();
      txtConTarget.DataBindings.Add("Text", _currentConnection, "Target");

      txtConName.DataBindings.Clear();
      txtConName.DataBindings.Add("Text", _currentConnection, "Name");
    }

    private void TxtServerTextChanged(object sender, EventArgs e)
    {
      if (CheckServername(txtConTarget.Text) == false)
      {
        // Setting Text raises TextChanged again, so characters are stripped from the end until the
        // text passes; e.g. "a b" becomes "a " and then "a".
        txtConTarget.Text = txtConTarget.Text.Remove(txtConTarget.Text.Length - 1);
        _currentConnection.Target = txtConTarget.Text;
      }
    }

    private void TxtConNameTextChanged(object sender, EventArgs e)
    {
      // Automatic fill the target textbox
      // Just if new connection something was changed
      // and user hasn't clicked on the target textbox
      // after opening the connection config window.
      if (newCon == false || _conTargetFocus) return;
      _currentConnection.Target = txtConName.Text;
      txtConTarget.Text = txtConName.Text;
    }

    private void TxtServerEnter(object sender, EventArgs e)
    {
      // Once the target box has been entered, later name edits stop overwriting the target.
      _conTargetFocus = true;
    }

    private static bool CheckServername(string name)
    {
      // A target containing any of these characters, including a space, is rejected.
      string[] charList = { "\\", "/", "*", "?", "\"", "<", ">", "|", "`", "~", "!", "@", "#", "$", "%", "^", "&", "(", ")", "=", "+", "[", "]", "{", "}", ";", ",", "\'", "\"", " " };
      foreach (var invalidChar in charList)
      {
        if (name.Contains(invalidChar))
        {
          return false;
        }
      }
      return true;
    }
  }
}
