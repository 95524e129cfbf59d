/*
 * Dock panel that restores its layout from dockPanelStyle.xml in a given folder and writes the
 * layout back to that file when disposed. InitConfig must run first, since it sets the path that
 * Dispose saves to. Restoring rebuilds the tree view and sessions content from the persisted type
 * names.
 */
using System;
using System.IO;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Forms;
using Ixvivel.RdpManager.Tabs;
using NLog;
using WeifenLuo.WinFormsUI.Docking;

namespace Ixvivel.RdpManager.Components
{
    public class DockPanelEx : DockPanel
    {
        #region private fields

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private String _configPath;

        #endregion private fields

        #region public methods

        /// <summary>
        /// Returns true only when the file exists and loads; a missing or unreadable file leaves
        /// the panel's default layout and returns false.
        /// </summary>
        public bool InitConfig(string configPath)
        {
            _configPath = configPath;
            _configPath = Path.Combine(_configPath, "dockPanelStyle.xml");

            if (File.Exists(_configPath))
            {
                try
                {
                    LoadFromXml(_configPath, GetContentFromPersistString);
                    return true;
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Load DockPane Config failed");
                }
            }
            return false;
        }

        #endregion public methods

        #region protected methods

        protected override void Dispose(bool disposing)
        {
            try
            {
                //Don't Save Dock Settings when reset app
                if (!ApplicationController.AppCtrl.ResetWindowSettings)
                {
                    // Saves to the path set by InitConfig; without that call the path is null and
                    // the failure lands in the log below.
                    SaveAsXml(_configPath);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Save DockPane Config as Xml failed");
            }
            base.Dispose(disposing);
        }

        #endregion protected methods

        #region private ,ethods

        // create content on demand for default layout
        private static IDockContent GetContentFromPersistString(string persistString)
        {
            // Persisted strings are full type names compared case-sensitively; any other string
            // yields null.
            try
            {
                if (String.Compare(persistString, typeof(frmTreeView).ToString(), false) == 0)
                {
                    return new frmTreeView();
                }
                if (String.Compare(persistString, typeof(tabSessions).ToString(), false) == 0)
                {
                    return new tabSessions();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "GetContentFromPersistString failed");
            }
            return null;
        }

        #endregion private ,ethods
    }
}
