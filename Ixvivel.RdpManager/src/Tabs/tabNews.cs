/*
 * Shows a news page in a docked browser once the update controller finishes its news search, or
 * shows a no-news text when the user asked for the check. The constructor subscribes and starts
 * the search, and the handler unsubscribes itself, so each CheckNews call expects one
 * NewsSearchDone.
 */
using System;
using System.Windows.Forms;
using Ixvivel.RdpManager.Controller;
using WeifenLuo.WinFormsUI.Docking;

namespace Ixvivel.RdpManager.Tabs
{
    using Ixvivel.RdpManager.Resources.Mui;

    public partial class tabNews
        : TabBase
    {
        #region Fields and Constructor

        /// <summary>
        /// True for the automatic check; in that mode the tab stays hidden when no news is active.
        /// </summary>
        private readonly bool _autoCheck;

        private readonly DockPanel _target;

        public tabNews(DockPanel target, bool autoCheck)
        {
            this._target = target;
            this._autoCheck = autoCheck;
            this.InitializeComponent();
            this.InitDesign();
            this.CheckNews();
        }

        #endregion

        #region Methods

        private void InitDesign()
        {
            this.Icon = Resources.Icons.newspaper;
            newsBrowser.DocumentText = MainLng.strNewsLoading;
        }

        public void CheckNews()
        {
            // Subscribing before starting the search attaches the handler even if the event fires
            // during the call.
            UpdateController.Instance.NewsSearchDone += this.OnNewsSearchDone;
            if (this._autoCheck)
                UpdateController.Instance.AutoNewsCheck();
            else UpdateController.Instance.CheckNews(false);
        }

        private void OnNewsSearchDone(object sender, EventArgs e)
        {
            var news = UpdateController.Instance.CurrentNews;
            // Active news is loaded from its URL and docked into the target panel; inactive news
            // docks the tab only for a manual check.
            if (news.Active)
            {
                newsBrowser.Navigate(news.NewsUrl);
                this.Show(this._target);
            }
            else if (!_autoCheck)
            {
                newsBrowser.DocumentText = MainLng.strNoNewsFound;
                this.Show(this._target);
            }
            UpdateController.Instance.NewsSearchDone -= this.OnNewsSearchDone;
        }

        #endregion
    }
}
