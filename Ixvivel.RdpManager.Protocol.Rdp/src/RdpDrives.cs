/*
 * A dialog for choosing which local drives an RDP profile redirects, or all of them. The passed
 * settings object is edited in place. InitForm lists the machine's logical drives and LoadDrives
 * checks the stored ones. The all-drives box writes AllDrives as soon as it is toggled. OK clears
 * LocalDrives and refills it from the checked items.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Ixvivel.RdpManager.Resources;
using Mui = Ixvivel.RdpManager.Resources.Mui;
using NLog;

namespace Ixvivel.RdpManager.Protocol.Rdp
{
	public partial class RdpDrives: KryptonForm
	{
		private readonly RdpSettings _settings;
		private readonly Logger _log = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// The ref is never reassigned here, so changes reach the caller only through the shared
		/// object.
		/// </summary>
		public RdpDrives(ref RdpSettings settings)
		{
			_settings = settings;
			InitializeComponent();
			InitDesign();
			InitForm();
		}

		private void LoadDrives()
		{
			// Setting Checked raises ChkAllDrivesCheckedChanged only when the value changes, which
			// disables the list when all drives are chosen.
			chkAllDrives.Checked = _settings.LocalDrives.AllDrives;
			if(!_settings.LocalDrives.AllDrives)
			{
				foreach(string drive in _settings.LocalDrives)
				{
					for(int i=0; i < chkListLocalDr.Items.Count; i++)
					{
						// Matches by exact text, such as "C:\"; a stored drive not present now
						// stays unchecked, and SaveDrives drops it.
						if(drive.Equals(chkListLocalDr.Items[i]))
							chkListLocalDr.SetItemChecked(i,true);
					}
				}
			}
		}
		private void SaveDrives()
		{
			_settings.LocalDrives.Clear();
			foreach(string drive in chkListLocalDr.CheckedItems)
			{
				_settings.LocalDrives.Add(drive);
			}
		}

		private void InitForm()
		{
			// LoadDrives and the checkbox handler both read LocalDrives, so it must not be null.
			if(_settings.LocalDrives == null)
				_settings.LocalDrives = new RdpDriveList();
			try
			{
				foreach(string drive in Directory.GetLogicalDrives())
				{
					chkListLocalDr.Items.Add(drive);
				}
			}
			catch(Exception ex)
			{
				_log.Error(ex,Mui.Protocol.rdpStrLoadLocalDrivesFailed);
			}
			LoadDrives();
		}
		private void InitDesign()
		{
			btnOk.Image = Images.accept;
			Icon = Icons.drive;
		}
		void BtnOkClick(object sender, EventArgs e)
		{
			SaveDrives();
			DialogResult = DialogResult.OK;
			Close();
		}
		void ChkAllDrivesCheckedChanged(object sender, EventArgs e)
		{
			_settings.LocalDrives.AllDrives = chkAllDrives.Checked;
			chkListLocalDr.Enabled = !(chkAllDrives.Checked);
		}
	}
}
