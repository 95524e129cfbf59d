/*
 * Fills frmGroupBase's hooks with settings: each protocol's settings panel, its group settings
 * from the GuiManager, and saving or removing through it with the group flag.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Interface.ConfigBase;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Forms
{
    /// <summary>
    /// The group settings of every protocol with a settings panel.
    /// </summary>
    public class frmGroupSettings : frmGroupBase
    {
        public frmGroupSettings()
            : base(MainLng.strGroupSettings, MainLng.strSettings)
        {
            Icon = Icons.groupSettings;
        }

        protected override UserControl GetEditor(UcItem item)
        {
            // Null when the protocol has no settings panel, which keeps it out of the list.
            return item.Setting;
        }

        protected override IList GetProfiles(Guid connectionType)
        {
            return Gui.GetSettingsByType(connectionType, true);
        }

        protected override void EditProfile(UserControl editor, object profile)
        {
            var panel = (UcSettingBase)editor;
            // A null profile casts to null, and the panel gets null for a new entry; both init
            // calls follow each time a profile is shown.
            panel.SetSettingObj((SettingsBase)profile);
            panel.InitOnce();
            panel.InitOnVisible();
        }

        protected override Guid SaveProfile(UserControl editor, string name)
        {
            var settings = ((UcSettingBase)editor).GetSettingObj();
            // The name and the group flag are set on the panel's object before saving; the result
            // is its id, or Guid.Empty on failure.
            settings.Name = name;
            settings.Group = true;
            return Gui.SaveOrUpdateSetting(settings, true);
        }

        protected override bool RemoveProfile(object profile)
        {
            return Gui.RemoveSetting((SettingsBase)profile, true);
        }
    }
}
