using System;
using System.Drawing;
using System.Linq;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using Xunit;

namespace RdpManager.Tests
{
    public class InterfaceTests
    {
        [Fact]
        public void SplitSequenceResolvesTokens()
        {
            var conn = new TestConnection();
            conn.DefaultAdditional.Add(new DefaultAdditionalObj { Name = "Port", Value = "3389" });
            var cred = new TestCredential { Username = "admin", Password = "secret" };

            var vars = KeySequence.SplitSequence("a{USERNAME}{TAB}{PASSWORD}{WAIT:100}{CUSTOM:port}", conn, cred)
                .Where(s => s.IsVar).ToList();

            Assert.Equal("admin", vars[0].Text);
            Assert.Equal(0x0f, vars[1].InputArray.Single().Event.ki.wScan);
            Assert.Equal("secret", vars[2].Text);
            Assert.Equal(100, vars[3].WaitTime);
            Assert.Equal("3389", vars[4].Text);
        }

        [Fact]
        public void SplitSequenceThrowsOnCloseBeforeOpen()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => KeySequence.SplitSequence("a}b{TAB}", null, null));
        }

        [Fact]
        public void ActionIdsEqualAcrossInstancesAndDistinct()
        {
            var props = typeof(ActionListBase).GetProperties();
            var first = props.Select(p => p.GetValue(new ActionListBase())).ToList();
            var second = props.Select(p => p.GetValue(new ActionListBase())).ToList();

            Assert.Equal(first, second);
            Assert.Equal(props.Length, first.Distinct().Count());
        }

        private class TestCredential : CredentialBase
        {
            public override Guid CredentialType => Guid.Empty;
        }

        private class TestConnection : ConnectionBase
        {
            public TestConnection() : base(false) { }
            public override byte[] GetBinAdditional() => null;
            public override void SetBinAdditional(byte[] buffer) { }
            public override string ProtocolName => "Test";
            public override bool SessionManagementSupport => false;
            public override Guid Id { get; set; }
            public override string Name { get; set; }
            public override string Target { get; set; }
            public override Guid ConnIcon { get; set; }
            public override Color ConnColor { get; set; }
            public override Guid Parent { get; set; }
            public override Guid SettingsId { get; set; }
            public override Guid CredentialsId { get; set; }
            public override DateTime LastConnection { get; set; }
            public override TimeSpan LastConTime { get; set; }
            public override TimeSpan ConTime { get; set; }
            public override string LastUser { get; set; }
            public override ConnectionAdditionalBase Additional { get; set; }
            public override Guid ConnectionType => Guid.Empty;
            public override ActionListBase ActionList => new ActionListBase();
            public override bool SupportsLogoff => false;
            public override bool CheckProtocolRequirements() => true;
            protected override string RequirementsNotFoundText => "";
            protected override string RequirementsFoundText => "";
            protected override string RequirementsHelpLink => "";
        }
    }
}
