/*
 * Starts an external program when the tab is first shown and embeds that program's main window in
 * the tab. After an optional start delay the window is reparented and moved so its caption and
 * frame lie outside the tab. Failed moves are retried every two seconds until a maximum wait is
 * reached, and then the tab closes. Resizing the tab resizes the embedded window. The process
 * ending closes the tab, and closing or disposing the tab ends the process if it is still running.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.SystemEx;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources.Mui;
using DevComponents.DotNetBar;
using NLog;

namespace Ixvivel.RdpManager.Tabs
{
    public class tabExternalApp : TabBase
    {
        private readonly ExternalApp _appInfo;
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Seconds counted so far. It starts at MinWaitTime, so the initial delay counts toward
        /// MaxWaitTime.
        /// </summary>
        private int _waitSeks;
        /// <summary>
        /// Retry timer, created on the first failed move and shared by all later attempts.
        /// </summary>
        private Timer _catchTimer;
        /// <summary>
        /// One-shot delay before the first attempt; CatchApp stops it so it fires once.
        /// </summary>
        private Timer _catchStartTimer;
        private Process _process;

        public tabExternalApp(ExternalApp appInfo)
        {
            _appInfo = appInfo;
            TabText = _appInfo.Name;
            _waitSeks = _appInfo.MinWaitTime;
        }

        protected override void OnShown(EventArgs e)
        {
            //StartProcess
            StartApp();
            // The process is started before any attempt to catch its window, so _process is set by
            // then unless starting failed.
            StartAppCatch();

            base.OnShown(e);
        }

        private void StartAppCatch()
        {
            if (_appInfo.MinWaitTime > 0)
            {
                _catchStartTimer = new Timer {Interval = _appInfo.MinWaitTime * 1000};
                _catchStartTimer.Tick += TryCatch;
                _catchStartTimer.Start();
            }
            else
            {
                CatchApp();
            }
        }

        private void CatchApp()
        {
            _catchStartTimer?.Stop();

            if (_process == null)
                return;

            try
            {
                // The tab becomes the parent window, so the external window moves and clips with
                // the tab.
                OperatingSystemEx.SetParent(_process.MainWindowHandle, Handle);

                // The window is offset by its frame and caption and widened to match. With frame
                // 4, caption 23 and a tab of 800x600 it is placed at (-4,-27) with size 808x631,
                // leaving only its client area visible in the tab.
                var isMoved = OperatingSystemEx.MoveWindow(_process.MainWindowHandle,
                    0 - SystemInformation.FrameBorderSize.Width,
                    0 - (SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height),
                    Width + SystemInformation.FrameBorderSize.Width*2,
                    Height + SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height*2,
                    true);

                if (!isMoved)
                {
                    if (_catchTimer == null)
                    {
                        _catchTimer = new Timer();
                        _catchTimer.Tick += TryCatch;
                        _catchTimer.Interval = 2000;
                        _catchTimer.Start();
                    }
                    // Example with MinWaitTime 4 and MaxWaitTime 10: failed attempts at 4, 6 and 8
                    // seconds each add 2, and the attempt at 10 stops retrying and closes the tab.
                    if (_waitSeks >= _appInfo.MaxWaitTime)
                    {
                        _catchTimer.Stop();
                        Close();
                        return;
                    }
                    _waitSeks += 2;
                }
                else
                {
                    if (_catchTimer != null)
                        _catchTimer.Stop();
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Fehler beim fangen der Anwendung");
            }
        }

        /// <summary>
        /// Shared Tick handler for both the start delay timer and the retry timer.
        /// </summary>
        private void TryCatch(object sender, EventArgs e)
        {
            CatchApp();
        }

        private void StartApp()
        {
            try
            {
                _process = new Process();

                if (!string.IsNullOrEmpty(_appInfo.WorkingDir))
                    _process.StartInfo.WorkingDirectory = _appInfo.WorkingDir;

                _process.StartInfo.Arguments = _appInfo.Args;
                _process.StartInfo.FileName = _appInfo.Path;
                // Without the shell, Path must name an executable directly; Arguments and
                // WorkingDir are passed to it as given.
                _process.StartInfo.UseShellExecute = false;
                // Needed for Exited to fire, which closes the tab when the program ends on its
                // own.
                _process.EnableRaisingEvents = true;
                _process.Exited += OnExit;
                _process.Start();
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this,
                        MainLng.msgBoxStartExtAppFailedInstruction,
                        MainLng.msgBoxStartExtAppFailedTitle,
                        ex.Message,
                        MessageBoxButtons.OK, MessageBoxExIcon.TaskMsgError);

                _log.Error(ex, "Execute external application failed");

                // Parent-Tab close
                CloseConnection();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            //resize external process
            if (_process == null)
                return;

            try
            {
                // Uses the same offset geometry as CatchApp so the frame and caption stay hidden
                // at every size.
                OperatingSystemEx.MoveWindow(_process.MainWindowHandle,
                    0 - SystemInformation.FrameBorderSize.Width,
                    0 - (SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height),
                    Width + SystemInformation.FrameBorderSize.Width*2,
                    Height + SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height*2,
                    true);
            }
            catch (Exception ex)
            {
                _log.Error(ex, "MoveWindows failed");
            }
        }

        private void OnExit(object sender, EventArgs e)
        {
            // Exited is raised off the UI thread, so closing is marshalled to the thread that owns
            // the tab.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(CloseConnection));
                return;
            }

            CloseConnection();
        }

        private void CloseConnection()
        {
            CloseApp();
            Close();
        }

        private void CloseApp()
        {
            if (_process == null)
                return;

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(CloseApp));
                return;
            }

            try
            {
                // Events are switched off first so the kill below does not raise Exited and run
                // OnExit again.
                _process.EnableRaisingEvents = false;
                // The process gets 500 ms to finish on its own before it is killed.
                if (!_process.WaitForExit(500))
                    _process.Kill();
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Could not close external application");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the tab also ends the embedded process, not only closing it.
            CloseApp();
            base.Dispose(disposing);
        }
    }
}
