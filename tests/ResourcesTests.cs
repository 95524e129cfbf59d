using System;
using System.ComponentModel;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;
using Xunit;

namespace RdpManager.Tests
{
    public class ResourcesTests
    {
        // Decorated as Interface's WindowStartType is; its display names are MainLng's WindowStartType_* keys.
        [TypeConverter(typeof(LocalizedEnumConverter))]
        public enum WindowStartType { Tabbed, Window, Fullscreen, MultiFullscreen }

        [Fact]
        public void ConstsTheCodeParsesParse()
        {
            // new Guid(...) at start-up (tree root, icons, quick connect); icon ids double as ImageList keys in "D" form.
            foreach (var id in new[] { Consts.IconConnectionActive, Consts.IconConnectionDefault, Consts.IconConnectionDeleted,
                Consts.IconFolderDefault, Consts.IconFolderDeleted, Consts.IconFolderFound, Consts.IconReconnectOn, Consts.IconRoot,
                Consts.IconTreeOverview, Consts.IdTreeRoot, Consts.IdTreeNoParent, Consts.quickConnectSettingsAsk,
                Consts.quickConnectSettingsNo, Consts.quickConnectCredentialsAsk, Consts.quickConnectCredentialsNo })
                Assert.Equal(new Guid(id).ToString(), id);
            // frmOptions compares the upper-cased Guid text with it.
            Assert.Equal(new Guid(Consts.quickConnectTypeAsk).ToString().ToUpper(), Consts.quickConnectTypeAsk);
            Assert.True(Int32.Parse(Consts.DatabaseVersion) > 0);
        }

        [Fact]
        public void LocalizedEnumConverterShowsDisplayName()
        {
            var converter = TypeDescriptor.GetConverter(typeof(WindowStartType));
            Assert.IsType<LocalizedEnumConverter>(converter);
            Assert.Equal(MainLng.ResourceManager.GetString("WindowStartType_MultiFullscreen"), converter.ConvertToString(WindowStartType.MultiFullscreen));
            Assert.NotEqual("MultiFullscreen", converter.ConvertToString(WindowStartType.MultiFullscreen));
        }
    }
}
