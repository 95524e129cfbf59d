using System;

namespace Ixvivel.Common.NetEx
{
    /// <summary>
    /// State of a terminal server session, named like the session helper prints it
    /// </summary>
    public enum SessionState
    {
        Active,
        Connected,
        ConnectQuery,
        Shadowing,
        Disconnected,
        Idle,
        Listening,
        Reset,
        Down,
        Initializing
    }

    /// <summary>
    /// A session on a remote terminal server
    /// </summary>
    public class RemoteSession
    {
        public string ServerName { get; set; }
        public int SessionId { get; set; }
        public SessionState State { get; set; }
        public string UserName { get; set; }
        public string DomainName { get; set; }
        public string ClientName { get; set; }
        public string ClientIpAddress { get; set; }
        public string WindowStationName { get; set; }
        public DateTime ConnectTime { get; set; }
        public DateTime DisconnectTime { get; set; }
        public DateTime LastInputTime { get; set; }
        public DateTime LoginTime { get; set; }
        public TimeSpan IdleTime { get; set; }
    }
}
