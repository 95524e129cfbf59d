/*
 * Serializable plain data holder for one external application entry, with no behavior of its own;
 * ExternalAppList finds and removes entries by the int Id.
 */
using System;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
	[Serializable()]
	public class ExternalApp {

        #region ---- attributes ---

		public int Id { get; set; }

        public string Name { get; set; }

        public string Path { get; set; }

        public string Args { get; set; }

        public bool UseCreds { get; set; }

        public string WorkingDir { get; set; }

        public bool Integrate { get; set; }

        public int MinWaitTime { get; set; }

        public int MaxWaitTime { get; set; }

        public bool WaitForExit { get; set; }

        public int MaxEndWaitTime { get; set; }

        public bool ShowInContextmenu { get; set; }

        #endregion
    }
}
