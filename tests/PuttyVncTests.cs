using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.ConfigBase;
using Ixvivel.RdpManager.Protocol.Putty;
using Ixvivel.RdpManager.Protocol.Vnc;
using Xunit;

namespace RdpManager.Tests
{
    public class PuttyVncTests
    {
        [Fact]
        public void SettingsSurviveTheDatabaseRoundTrip()
        {
            var vnc = new VncSettingsBase();
            var vncPayload = (VncSettings)vnc.BinarySettings;
            vncPayload.Client = VncSettingsBase.VncType.UltraVnc;
            vncPayload.CursorType = VncSettingsBase.CursorTypes.Arrow;
            vncPayload.OwnFilePath = "/tmp/own.vnc";
            var vncLoaded = new VncSettingsBase();
            vncLoaded.SetBinSettings(vnc.GetBinSettings());

            var vncBack = (VncSettings)vncLoaded.BinarySettings;
            Assert.Equal(VncSettingsBase.VncType.UltraVnc, vncBack.Client);
            Assert.Equal(VncSettingsBase.CursorTypes.Arrow, vncBack.CursorType);
            Assert.Equal(5900, vncBack.Port);
            Assert.Equal("/tmp/own.vnc", vncBack.OwnFilePath);
        }

        [Fact]
        public void EmbeddedSshKeyIsWrittenToTempFileAndDeleted()
        {
            var cred = new PuttyCredential();
            var key = (PuttyCredentials)cred.BinaryCredentials;
            key.SshKeyType = PuttySshKeyType.Embedded;
            key.SshKeyFile = new byte[] { 1, 2, 3 };
            key.SshKeyExtension = ".ppk";
            var loaded = new PuttyCredential();
            loaded.SetBinCredentials(cred.GetBinCredentials());
            var loadedKey = (PuttyCredentials)loaded.BinaryCredentials;

            string path = loadedKey.GetSshKeyPath();
            Assert.EndsWith(".ppk", path);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(path));
            loadedKey.DeleteSshKey();
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void VncPanelShowsTheChosenViewerAndKeepsItsCursor()
        {
            // Created as GuiManager creates setting panels: by reflection, the class being internal.
            var type = typeof(VncSettingsBase).Assembly.GetTypes().Single(t => t.BaseType == typeof(UcSettingBase));
            var panel = (UcSettingBase)Activator.CreateInstance(type);
            var settings = new VncSettingsBase();
            var payload = (VncSettings)settings.BinarySettings;
            payload.Client = VncSettingsBase.VncType.UltraVnc;
            payload.CursorType = VncSettingsBase.CursorTypes.Arrow;
            panel.SetSettingObj(settings);
            panel.CreateControl();
            panel.InitOnce();

            var tabs = panel.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Select(p => p.Name);
            Assert.Equal(new[] { "tabUltra", "tabCommon" }, tabs);
            var saved = (VncSettings)panel.GetSettingObj().BinarySettings;
            Assert.Equal(VncSettingsBase.CursorTypes.Arrow, saved.CursorType);

            // Settings read back without their binary part are saved with the defaults.
            var empty = new VncSettingsBase();
            empty.SetBinSettings(new byte[0]);
            panel = (UcSettingBase)Activator.CreateInstance(type);
            panel.SetSettingObj(empty);
            panel.CreateControl();
            panel.InitOnce();
            Assert.Equal(5900, ((VncSettings)panel.GetSettingObj().BinarySettings).Port);
        }
    }
}
