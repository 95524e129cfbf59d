using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace RdpManager.Plugin.ExternalLink
{
    /// <summary>
    /// Tab that edits the stored external programs. The toolbar is built from them when the plugin
    /// is initialized, so new entries get their button from the next start on.
    /// </summary>
    public partial class TabSettings : DockContent
    {
        private readonly LinkSettings _settings = LinkSettings.LoadConfig();
        private readonly BindingSource _apps = new BindingSource();

        public TabSettings()
        {
            InitializeComponent();
            _apps.DataSource = _settings.Apps;
            lstApps.DataSource = _apps;
            lstApps.DisplayMember = "Name";
            txtName.DataBindings.Add("Text", _apps, "Name", true, DataSourceUpdateMode.OnPropertyChanged);
            txtPath.DataBindings.Add("Text", _apps, "Path", true, DataSourceUpdateMode.OnPropertyChanged);
            txtArgs.DataBindings.Add("Text", _apps, "Args", true, DataSourceUpdateMode.OnPropertyChanged);
            txtWorkingDir.DataBindings.Add("Text", _apps, "WorkingDir", true, DataSourceUpdateMode.OnPropertyChanged);
            numPosition.DataBindings.Add("Value", _apps, "Position", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void BtnAddClick(object sender, EventArgs e)
        {
            _apps.Position = _apps.IndexOf(_apps.AddNew());
        }

        private void BtnRemoveClick(object sender, EventArgs e)
        {
            if (_apps.Current != null)
                _apps.RemoveCurrent();
        }

        private void BtnPathClick(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtPath.Text = dialog.FileName;
            }
        }

        private void BtnSaveClick(object sender, EventArgs e)
        {
            _apps.EndEdit();
            // The list shows the names as they were bound; refresh it with the edited ones.
            _apps.ResetBindings(false);
            _settings.SaveConfig();
        }
    }
}
