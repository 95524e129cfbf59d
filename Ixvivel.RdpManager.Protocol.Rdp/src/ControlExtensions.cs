/*
 * Runs an action on a control's UI thread, queuing it without waiting when called from another
 * thread.
 */
namespace Ixvivel.RdpManager.Protocol.Rdp
{
  using System;
  using System.Windows.Forms;
  public static class ControlExtensions
  {
    public static void InvokeOnUiThreadIfRequired(this Control control, Action action)
    {
      if (control.InvokeRequired)
      {
        control.BeginInvoke((Delegate) action);
      }
      else
      {
        action();
      }
    }
  }
}
