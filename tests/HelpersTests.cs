/*
 * Exercises the backup and restore controller and two helper programs that ship beside the
 * program. BackupInfo must survive being written to XML and parsed back, and a missing file must
 * parse to null. A backup zips the configuration folder without its CefSharp cache. A restore
 * brings back deleted files and drops files added since the backup, while a timer answers the
 * modal dialogs the restore raises. The session helper and the file-association helper run as
 * child processes, and their output and exit code are checked.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Ixvivel.RdpManager.BackupRestore.Class;
using Ixvivel.RdpManager.Controller;
using Xunit;

namespace RdpManager.Tests
{
    public class HelpersTests
    {
        /// <summary>
        /// Each call gets its own folder, named by a new Guid under a fixed parent, so tests never
        /// share files.
        /// </summary>
        private static DirectoryInfo NewTempFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "HelpersTests", Guid.NewGuid().ToString()));
        }

        [Fact]
        public void BackupInfoXmlRoundTrip()
        {
            var folder = NewTempFolder();
            var info = new BackupInfo { BackupVersion = "1.2.3", Comment = "before update" };
            // ToXml writes into the given folder and returns the file it wrote, and Parse reads
            // that same path back.
            var read = BackupInfo.Parse(info.ToXml(folder.FullName).FullName);
            Assert.Equal(info.BackupVersion, read.BackupVersion);
            Assert.Equal(info.Comment, read.Comment);
            // Whatever BackupDate the new object holds must come back equal after the round trip
            // through XML.
            Assert.Equal(info.BackupDate, read.BackupDate);
            // A path that does not exist gives null rather than an exception.
            Assert.Null(BackupInfo.Parse(Path.Combine(folder.FullName, "missing.xml")));
        }

        [Fact]
        public void BackupAndRestoreRoundTrip()
        {
            var root = NewTempFolder();
            var target = root.CreateSubdirectory("config");
            File.WriteAllText(Path.Combine(target.FullName, "SqLiteDatabase.db3"), "db");
            File.WriteAllText(Path.Combine(target.CreateSubdirectory("sub").FullName, "a.txt"), "a");
            File.WriteAllText(Path.Combine(target.CreateSubdirectory("CefSharp").FullName, "cache.bin"), "c");
            // The controller takes its folder, archive, mode and info from the static
            // RuntimeSettings, so all of these must be set before StartBackup; being static, they
            // stay set for later tests.
            RuntimeSettings.TargetPath = target;
            RuntimeSettings.BackupFile = new FileInfo(Path.Combine(root.FullName, "backup.zip"));
            RuntimeSettings.ApplicationMode = Mode.Backup;
            RuntimeSettings.Info = new BackupInfo { BackupVersion = "1", Comment = "test" };

            Assert.True(new BackupRestoreController().StartBackup());
            using (var zip = new ZipFile(RuntimeSettings.BackupFile.FullName))
            {
                // Three entries are BackupInfo.xml, the database and sub/a.txt, which leaves no
                // room for CefSharp/cache.bin, so the cache folder is left out.
                Assert.Equal(3, zip.Count);
                Assert.NotNull(zip.GetEntry("BackupInfo.xml"));
                Assert.NotNull(zip.GetEntry("sub/a.txt"));
            }

            // Deleting a backed-up file and adding a new one lets the asserts show two things:
            // files come back, and the folder is replaced rather than merged.
            File.Delete(Path.Combine(target.FullName, "SqLiteDatabase.db3"));
            File.WriteAllText(Path.Combine(target.FullName, "new.txt"), "n");
            // Confirms the restore question and the result box as a user would.
            var timer = new Timer { Interval = 200 };
            // A WinForms timer ticks on the UI thread's message loop, which the modal dialogs keep
            // running, so every 200 ms each open modal form gets DialogResult Yes, and that closes
            // it.
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    form.DialogResult = DialogResult.Yes;
            };
            timer.Start();
            // The same settings point at the archive just written; only the mode changes before a
            // new controller is made.
            RuntimeSettings.ApplicationMode = Mode.Restore;
            new BackupRestoreController().StartRestore();
            timer.Stop();

            Assert.Equal("db", File.ReadAllText(Path.Combine(target.FullName, "SqLiteDatabase.db3")));
            Assert.Equal("a", File.ReadAllText(Path.Combine(target.FullName, "sub", "a.txt")));
            Assert.False(File.Exists(Path.Combine(target.FullName, "new.txt")));
            // The info file carried in the archive is not left in the restored folder.
            Assert.False(File.Exists(Path.Combine(target.FullName, "BackupInfo.xml")));
        }

        /// <summary>
        /// Runs a helper program from beside the program's exe, with its output read as the program
        /// reads it, and returns that output's lines.
        /// </summary>
        private static string[] RunHelper(string exe, string arguments, string registryPath = null)
        {
            // Reading standard output needs UseShellExecute off, and CreateNoWindow keeps a
            // console window from appearing.
            var helper = new Process
            {
                StartInfo =
                {
                    FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe),
                    Arguments = arguments,
                    CreateNoWindow = true,
                    RedirectStandardOutput = true,
                    UseShellExecute = false
                }
            };
            // MONO_REGISTRY_PATH points Mono's file-based registry at the given folder, so the
            // helper writes its keys there as files.
            if (registryPath != null)
                helper.StartInfo.EnvironmentVariables["MONO_REGISTRY_PATH"] = registryPath;
            helper.Start();
            // The whole output is read before WaitForExit, because waiting first can block once
            // the child fills the pipe. The split drops empty entries, such as the one after the
            // final newline.
            var lines = helper.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            helper.WaitForExit();
            // A non-zero exit code fails the test here, before any caller looks at the lines.
            Assert.Equal(0, helper.ExitCode);
            return lines;
        }

        [Fact]
        public void SessionHelperListsThisMachinesSessionsAndProcessesAndKillsOne()
        {
            // A child sleep process gives the helpers a known process id to list and then kill.
            using (var sleeper = Process.Start("sleep", "60"))
            {
                const string exe = "Ixvivel.RdpManager.SessionHelper.exe";
                // The sessions tab reads the session id and user name from fields 9 and 10.
                Assert.Contains(RunHelper(exe, "/getsessions localhost"), l => l.Split('|')[10] == Environment.UserName);
                // The process list must contain the sleeper's id followed by its name, with both
                // ended by a '|'. Joining the lines lets one substring search cover every line.
                Assert.Contains(sleeper.Id + "|sleep|", string.Join("\n", RunHelper(exe, "/getprocesses localhost")));

                // The kill's own output is ignored; the test counts it a success when the sleeper
                // exits within five seconds.
                RunHelper(exe, "/killprocess localhost " + sleeper.Id);
                Assert.True(sleeper.WaitForExit(5000));
            }
        }

        [Fact]
        public void FileRegWritesTheRdpmAssociation()
        {
            // The registry that FileReg writes lives in this fresh folder, which RunHelper passes
            // on through MONO_REGISTRY_PATH.
            var registry = NewTempFolder().FullName;
            // The same id is checked below twice: once as the .rdpm extension's value, and once,
            // lowercased, as the folder name of the class key.
            var appId = ApplicationController.GetAppId(false);
            // The arguments the options' file association hands it.
            RunHelper("Ixvivel.RdpManager.FileReg.exe", string.Format("\"{0}\" \"{1}\"", appId, "/opt/RDP_Manager.exe"), registry);

            var classes = Path.Combine(registry, "ClassesRoot");
            // The .rdpm values.xml must hold the app id as an element's text, hence the
            // surrounding > and < in the search.
            Assert.Contains(">" + appId + "<", File.ReadAllText(Path.Combine(classes, ".rdpm", "values.xml")));
            // The open command is stored XML-escaped, so the quotes around %1 appear as &quot; in
            // the file.
            Assert.Contains("/opt/RDP_Manager.exe &quot;%1&quot;", File.ReadAllText(Path.Combine(classes, appId.ToLowerInvariant(), "shell", "open", "command", "values.xml")));
        }
    }
}
