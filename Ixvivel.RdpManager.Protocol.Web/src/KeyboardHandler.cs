/*
 * Decides which key presses inside the Chromium control belong to the hosting Windows Forms
 * application. Each press is rebuilt as a Windows key message and offered, on the UI thread, to
 * the application's message filters and then to the control's pre-processing. The outcome tells
 * Chromium whether the host took the key, whether to treat it as a shortcut, or whether to handle
 * it itself. Separately, three keys held with a fixed modifier value change the page zoom.
 */
using System.Windows.Forms;
using CefSharp;

namespace Ixvivel.RdpManager.Protocol.Web
{
    public class KeyboardHandler : IKeyboardHandler
    {
        public bool OnPreKeyEvent(IWebBrowser chromiumWebBrowser, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey, ref bool isKeyboardShortcut)
        {
            // Reset first, so that only the MessageNeeded case below marks a shortcut.
            isKeyboardShortcut = false;

            //allow tab and arrow keys
            if (windowsKeyCode == 9 || windowsKeyCode == 37 || windowsKeyCode == 38 || windowsKeyCode == 40 || windowsKeyCode == 39)
            {
                // These keys go straight to the page and are never offered to the form.
                return false;
            }

            bool result = false;
            var target = chromiumWebBrowser as System.Windows.Forms.Control;
            int msgType = 0;
            // Any other key type leaves msgType at 0.
            switch (type)
            {
                case KeyType.KeyUp:
                    if (isSystemKey)
                    {
                        msgType = (int)WM.SYSKEYUP;
                    }
                    else
                    {
                        msgType = (int)WM.KEYUP;
                    }
                    break;
                case KeyType.Char:
                    if (isSystemKey)
                    {
                        msgType = (int)WM.SYSCHAR;
                    }
                    else
                    {
                        msgType = (int)WM.CHAR;
                    }
                    break;
                case KeyType.RawKeyDown:

                    if (isSystemKey)
                    {
                        msgType = (int)WM.SYSKEYDOWN;
                    }
                    else
                    {
                        msgType = (int)WM.KEYDOWN;
                    }
                    break;
            }

            // Stays MessageNotNeeded unless the UI-thread code changes it; in that case the method
            // returns false and Chromium handles the key.
            var state = PreProcessControlState.MessageNotNeeded;

            // must using Invoke
            // may cause cross thread exception
            target.Invoke(new MethodInvoker(() =>
            {
                // WParam and LParam carry the key codes Chromium reported; target.Handle is read
                // here on the UI thread.
                var msg = new Message()
                {
                    HWnd = target.Handle,
                    Msg = msgType,
                    WParam = (System.IntPtr)windowsKeyCode,
                    LParam = (System.IntPtr)nativeKeyCode
                };

                //allow dock and send to form
                if(Application.FilterMessage(ref msg))
                {
                    // A filter that consumed the message makes it processed, and the control's
                    // pre-processing is skipped.
                    state = PreProcessControlState.MessageProcessed;
                    return;
                }

                state = target.PreProcessControlMessage(ref msg);
            }));

            // MessageNeeded lets Chromium treat the key as a shortcut. Only MessageProcessed
            // returns true, which tells Chromium the host has taken the key.
            if (state == PreProcessControlState.MessageNeeded)
            {
                isKeyboardShortcut = true;
            }
            else if(state == PreProcessControlState.MessageProcessed)
            {
                result = true;
            }

            return result;
        }

        public bool OnKeyEvent(IWebBrowser chromiumWebBrowser, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey)
        {
            bool result = false;
            // Each check needs modifiers to equal 516 exactly, so the same key with any other flag
            // combination does nothing. The method always returns false, so Chromium also receives
            // these keys.
            if (windowsKeyCode == 0x6B && (int)modifiers == 516)
            {
                //ctrl+plus
                SetZoomLevelAsync(true, chromiumWebBrowser);
            }
            if (windowsKeyCode == 0x6D && (int)modifiers == 516)
            {
                //ctrl+min
                SetZoomLevelAsync(false, chromiumWebBrowser);
            }
            if (windowsKeyCode == 0x60 && (int)modifiers == 516)
            {
                //ctrl+reset
                chromiumWebBrowser.SetZoomLevel(0);
            }
            return result;
        }


        /// <summary>
        /// Reads the current level and moves it by 0.5 with no bound, so two zoom-ins from 0 give
        /// 1.0. It is async void, so the caller does not wait for it.
        /// </summary>
        private async void SetZoomLevelAsync(bool bZoomIn, IWebBrowser chromiumWebBrowser)
        {
            double dZoomLevel = await chromiumWebBrowser.GetZoomLevelAsync();

            if (bZoomIn)
            {
                dZoomLevel += 0.5;
                chromiumWebBrowser.SetZoomLevel(dZoomLevel);
            }
            else
            {
                dZoomLevel -= 0.5;
                chromiumWebBrowser.SetZoomLevel(dZoomLevel);
            }
        }
    }
}
