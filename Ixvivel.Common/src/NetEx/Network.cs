using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace Ixvivel.Common.NetEx
{
    /// <summary>
    /// Wake-on-LAN and MAC address lookup
    /// </summary>
    public static class Network
    {
        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        private static extern int SendARP(uint destIp, uint srcIp, byte[] macAddr, ref int physicalAddrLen);

        /// <summary>
        /// Sends a Wake-on-LAN magic packet (6 x 0xFF, then the MAC 16 times) as UDP broadcast
        /// to port 9.
        /// </summary>
        /// <param name="mac">MAC address, with or without ':' or '-' separators</param>
        public static void SendMagicPacket(string mac)
        {
            var hex = new string(mac.Where(Uri.IsHexDigit).ToArray());
            if (hex.Length != 12)
                throw new FormatException($"Invalid MAC address: {mac}");

            var macBytes = Enumerable.Range(0, 6).Select(i => byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber)).ToArray();
            var packet = Enumerable.Repeat((byte)0xFF, 6).Concat(Enumerable.Repeat(macBytes, 16).SelectMany(b => b)).ToArray();

            using (var client = new UdpClient())
            {
                client.EnableBroadcast = true;
                client.Send(packet, packet.Length, new IPEndPoint(IPAddress.Broadcast, 9));
            }
        }

        /// <summary>
        /// Resolves a host name or IPv4 address and asks ARP for its MAC address
        /// ("00-11-22-33-44-55"); throws when none is found.
        /// </summary>
        public static string GetMacByIpOrName(string ipOrName)
        {
            var ip = Dns.GetHostAddresses(ipOrName).First(a => a.AddressFamily == AddressFamily.InterNetwork);
            var mac = new byte[6];
            int length = mac.Length;
            int error = SendARP(BitConverter.ToUInt32(ip.GetAddressBytes(), 0), 0, mac, ref length);
            if (error != 0 || length == 0)
                throw new InvalidOperationException($"No MAC address found for {ipOrName} (error {error})");

            return string.Join("-", mac.Take(length).Select(b => b.ToString("X2")));
        }
    }
}
