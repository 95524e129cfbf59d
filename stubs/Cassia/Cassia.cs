// Stand-in for Cassia (the Windows terminal-server API), which no registry here serves.
// It serves this machine only: its processes (read from /proc, kill works) and the sessions of the
// users logged in here (login records in utmp, and the current user's own session), one session per
// user with the user id as session id. Another host, and logoff/disconnect, are refused.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace Cassia
{
    /// <summary>
    /// Active is the only state here, whereas Cassia's enum also has states such as Disconnected
    /// and Idle.
    /// </summary>
    public enum ConnectionState
    {
        Active
    }

    /// <summary>
    /// Information is the only icon here, whereas Cassia also offers others such as Error and
    /// Warning.
    /// </summary>
    public enum RemoteMessageBoxIcon
    {
        Information
    }

    public interface ITerminalServer : IDisposable
    {
        void Open();
        IList<TerminalServicesSession> GetSessions();
        TerminalServicesSession GetSession(int sessionId);
        IList<TerminalServicesProcess> GetProcesses();
        TerminalServicesProcess GetProcess(int processId);
    }

    public class TerminalServicesManager
    {
        public ITerminalServer GetRemoteServer(string serverName)
        {
            return new LocalTerminalServer(serverName);
        }
    }

    internal class LocalTerminalServer : ITerminalServer
    {
        private readonly string _serverName;
        private bool _open;

        public LocalTerminalServer(string serverName)
        {
            _serverName = serverName;
        }

        public void Open()
        {
            // Error 1722: "The RPC server is unavailable", what a host that cannot be reached answers.
            if (!IsThisMachine(_serverName))
                throw new Win32Exception(1722, "The RPC server is unavailable: " + _serverName);
            _open = true;
        }

        public void Dispose()
        {
            _open = false;
        }

        public IList<TerminalServicesSession> GetSessions()
        {
            CheckOpen();
            var sessions = new List<TerminalServicesSession>();
            foreach (var record in ReadLoginRecords())
            {
                var uid = UserId(record.UserName);
                if (uid >= 0 && sessions.All(s => s.SessionId != uid))
                    sessions.Add(new TerminalServicesSession(uid, record));
            }
            var current = UserId(Environment.UserName);
            if (sessions.All(s => s.SessionId != current))
                sessions.Add(new TerminalServicesSession(current, new LoginRecord { UserName = Environment.UserName, Line = "Console" }));
            return sessions;
        }

        public TerminalServicesSession GetSession(int sessionId)
        {
            return GetSessions().FirstOrDefault(s => s.SessionId == sessionId);
        }

        public IList<TerminalServicesProcess> GetProcesses()
        {
            CheckOpen();
            var processes = new List<TerminalServicesProcess>();
            foreach (var dir in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (!int.TryParse(Path.GetFileName(dir), out pid))
                    continue;
                try
                {
                    var status = File.ReadAllLines(Path.Combine(dir, "status"));
                    var name = status.First(l => l.StartsWith("Name:")).Substring(5).Trim();
                    var uid = int.Parse(status.First(l => l.StartsWith("Uid:")).Substring(4).Trim().Split('\t')[0]);
                    processes.Add(new TerminalServicesProcess(pid, name, uid));
                }
                catch (IOException)
                {
                    // the process ended while it was read
                }
            }
            return processes;
        }

        public TerminalServicesProcess GetProcess(int processId)
        {
            return GetProcesses().FirstOrDefault(p => p.ProcessId == processId);
        }

        private void CheckOpen()
        {
            if (!_open)
                throw new InvalidOperationException("The server connection is not open.");
        }

        private static bool IsThisMachine(string serverName)
        {
            if (string.IsNullOrEmpty(serverName) || serverName == "." ||
                string.Equals(serverName, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                return true;
            IPAddress[] addresses;
            try
            {
                addresses = Dns.GetHostAddresses(serverName);
            }
            catch (SocketException)
            {
                return false;
            }
            var local = NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(a => a.Address).ToList();
            return addresses.Any(a => IPAddress.IsLoopback(a) || local.Contains(a));
        }

        /// <summary>User id of a user name from /etc/passwd, -1 when unknown.</summary>
        private static int UserId(string userName)
        {
            foreach (var line in File.ReadAllLines("/etc/passwd"))
            {
                var fields = line.Split(':');
                if (fields.Length > 2 && fields[0] == userName)
                    return int.Parse(fields[2]);
            }
            return -1;
        }

        /// <summary>User logins from the utmp file (glibc layout: 384-byte records, type 7 = user process).</summary>
        private static IEnumerable<LoginRecord> ReadLoginRecords()
        {
            const string utmp = "/var/run/utmp";
            if (!File.Exists(utmp))
                yield break;
            var data = File.ReadAllBytes(utmp);
            for (var i = 0; i + 384 <= data.Length; i += 384)
            {
                if (BitConverter.ToInt16(data, i) != 7)
                    continue;
                var addr = new byte[4];
                Array.Copy(data, i + 348, addr, 0, 4);
                yield return new LoginRecord
                {
                    Line = Text(data, i + 8, 32),
                    UserName = Text(data, i + 44, 32),
                    Host = Text(data, i + 76, 256),
                    LoginTime = DateTimeOffset.FromUnixTimeSeconds(BitConverter.ToInt32(data, i + 340)).LocalDateTime,
                    Address = BitConverter.ToInt32(addr, 0) == 0 ? null : new IPAddress(addr)
                };
            }
        }

        private static string Text(byte[] data, int offset, int length)
        {
            return Encoding.UTF8.GetString(data, offset, length).TrimEnd('\0');
        }
    }

    internal class LoginRecord
    {
        public string UserName;
        public string Line;
        public string Host;
        public DateTime? LoginTime;
        public IPAddress Address;
    }

    public class TerminalServicesSession
    {
        internal TerminalServicesSession(int sessionId, LoginRecord record)
        {
            SessionId = sessionId;
            UserName = record.UserName;
            WindowStationName = record.Line;
            ClientName = record.Host;
            ClientIPAddress = record.Address;
            LoginTime = ConnectTime = record.LoginTime;
            // The last input on a terminal is its device's access time.
            var device = new FileInfo(Path.Combine("/dev", record.Line));
            if (device.Exists)
            {
                LastInputTime = device.LastAccessTime;
                IdleTime = DateTime.Now - device.LastAccessTime;
            }
        }

        public IPAddress ClientIPAddress { get; private set; }
        public string ClientName { get; private set; }
        public DateTime? ConnectTime { get; private set; }
        /// <summary>
        /// Always Active in this stub, unlike Cassia, which reports each session's actual
        /// connection state.
        /// </summary>
        public ConnectionState ConnectionState { get { return ConnectionState.Active; } }
        public DateTime? DisconnectTime { get { return null; } }
        public string DomainName { get { return Environment.UserDomainName; } }
        public TimeSpan IdleTime { get; private set; }
        public DateTime? LastInputTime { get; private set; }
        public DateTime? LoginTime { get; private set; }
        public int SessionId { get; private set; }
        public string UserName { get; private set; }
        public string WindowStationName { get; private set; }

        public IList<TerminalServicesProcess> GetProcesses()
        {
            using (var server = new LocalTerminalServer("."))
            {
                server.Open();
                return server.GetProcesses().Where(p => p.SessionId == SessionId).ToList();
            }
        }

        /// <summary>Shows the message on this display when the session is the current user's.</summary>
        public void MessageBox(string text, string caption, RemoteMessageBoxIcon icon)
        {
            if (UserName != Environment.UserName)
                throw new Win32Exception(5, "Access is denied");
            // The icon argument is ignored and Information is always shown, whereas Cassia sends
            // the message box, with the chosen icon, to that session on the server.
            System.Windows.Forms.MessageBox.Show(text, caption, System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Information);
        }

        public void Logoff()
        {
            // Always throws in this stub, unlike Cassia, which logs the session off.
            throw new Win32Exception(50, "The request is not supported");
        }

        public void Disconnect()
        {
            // Always throws in this stub, unlike Cassia, which disconnects the session.
            throw new Win32Exception(50, "The request is not supported");
        }
    }

    public class TerminalServicesProcess
    {
        internal TerminalServicesProcess(int processId, string processName, int sessionId)
        {
            ProcessId = processId;
            ProcessName = processName;
            SessionId = sessionId;
        }

        public int ProcessId { get; private set; }
        public string ProcessName { get; private set; }
        public int SessionId { get; private set; }

        public void Kill()
        {
            // Kills the process with this id on the local machine, whichever server the object
            // came from.
            System.Diagnostics.Process.GetProcessById(ProcessId).Kill();
        }
    }
}
