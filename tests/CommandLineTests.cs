using System;
using System.IO;
using Ixvivel.RdpManager;
using Ixvivel.RdpManager.Controller;
using Xunit;

namespace RdpManager.Tests
{
    [Collection("MainProgram")]
    public class CommandLineTests
    {
        /// <summary>
        /// Two later launches hand their arguments to the running program (Program.PassArgs): the
        /// .rdpm file's list holds only its own id, not the ids of the /c: before it.
        /// </summary>
        [Fact]
        public void EachHandOffStartsFromAnEmptyList()
        {
            Guid first = Guid.NewGuid(), second = Guid.NewGuid(), third = Guid.NewGuid();
            var program = new Program();

            program.PassArgs(new[] { $"/c:{first}|{second}" });
            Assert.Equal($"{first};{second}", ConnectionManager.Instance.StartupConnections);

            var file = Path.GetTempFileName();
            File.WriteAllText(file, third + Environment.NewLine);
            program.PassArgs(new[] { file });
            File.Delete(file);
            Assert.Equal($"{third};", ConnectionManager.Instance.StartupConnections);
        }
    }
}
