/*
 * Tests the key sequence parser, which splits a string into plain text and braced tokens resolved
 * from a connection and a credential. It also checks that ActionListBase gives action ids that are
 * equal across instances and distinct from one another.
 */
using System;
using System.Linq;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Protocol.ExternalApp;
using Xunit;

namespace RdpManager.Tests
{
    public class InterfaceTests
    {
        [Fact]
        public void SplitSequenceResolvesTokens()
        {
            var conn = new ExtAppConnection();
            conn.DefaultAdditional.Add(new DefaultAdditionalObj { Name = "Port", Value = "3389" });
            var cred = new ExtAppCredential { Username = "admin", Password = "secret" };

            // Keeping only the variable parts drops the literal 'a', so vars holds the five braced
            // tokens in order. CUSTOM:port finds the added entry named Port, so that name match
            // ignores case.
            var vars = KeySequence.SplitSequence("a{USERNAME}{TAB}{PASSWORD}{WAIT:100}{CUSTOM:port}", conn, cred)
                .Where(s => s.IsVar).ToList();

            Assert.Equal("admin", vars[0].Text);
            // TAB resolves to a single key input event rather than text; the test pins the scan
            // code of that event.
            Assert.Equal(0x0f, vars[1].InputArray.Single().Event.ki.wScan);
            Assert.Equal("secret", vars[2].Text);
            Assert.Equal(100, vars[3].WaitTime);
            Assert.Equal("3389", vars[4].Text);
        }

        [Fact]
        public void SplitSequenceKeepsACloseBraceBeforeTheFirstOpenInTheText()
        {
            var parts = KeySequence.SplitSequence("a}b{TAB}", null, null);

            // A '}' before any '{' stays in the literal text, and the result ends with an empty
            // part after the last token.
            Assert.Equal(new[] { "a}b", "{TAB}", "" }, parts.Select(s => s.Text));
        }

        [Fact]
        public void ActionIdsEqualAcrossInstancesAndDistinct()
        {
            var props = typeof(ActionListBase).GetProperties();
            var first = props.Select(p => p.GetValue(new ActionListBase())).ToList();
            var second = props.Select(p => p.GetValue(new ActionListBase())).ToList();

            Assert.Equal(first, second);
            // If the number of distinct values equals the number of properties, no two actions
            // share an id.
            Assert.Equal(props.Length, first.Distinct().Count());
        }
    }
}
