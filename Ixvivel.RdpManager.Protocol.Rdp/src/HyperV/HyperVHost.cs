using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Management;
using System.Net;
using System.Threading.Tasks;
using NLog;

namespace Ixvivel.RdpManager.Protocol.Rdp.HyperV
{
    /// <summary>
    /// Zugriff auf Hyper-V Hosts
    /// </summary>
    public class HyperVHost
    {
        /// <summary>
        /// Informationen über den Host
        /// </summary>
        private HyperVInfo _host;

        /// <summary>
        /// Informationen über alle auf diesem Host laufenden VM's
        /// </summary>
        private List<HyperVInfo> _guests;

        /// <summary>
        /// Der Name des Serevs der die VHM's zur Verfügung stellt
        /// </summary>
        public string HostName { get; set; }

        /// <summary>
        /// Der Username für den Zugriff auf den Host
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Das Passwort für den Zugriff auf den Host
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Die Domain für den Benutzer
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="sHostName">Der Name des Hosts</param>
        public HyperVHost(string sHostName)
        {
            HostName = sHostName;
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="sHostName">Der Name des Hosts</param>
        /// <param name="sUserName">Der Username</param>
        /// <param name="sPassword">Das Passwort</param>
        /// <param name="sDomain">Die Domain</param>
        public HyperVHost(string sHostName, string sUserName, string sPassword, string sDomain)
        {
            HostName = sHostName;
            UserName = sUserName;
            Password = sPassword;
            Domain = sDomain;
        }

        /// <summary>
        /// Informationen über den Host.
        /// </summary>
        /// <returns>Informationen über den Host</returns>
        public HyperVInfo Host => _host;

        /// <summary>
        ///  Informationen über alle VM's.
        /// </summary>
        /// <returns>Informationen über alle VM's</returns>
        public List<HyperVInfo> Guests => _guests;

        /// <summary>
        /// Informationen <see cref="HyperVInfo"/> über den Host sowie die auf diesem Host laufenden VM's
        /// vom Server abfragen.
        /// </summary>
        /// <param name="bForceRefresh">Neu laden auch wenn die Daten schon einmal geholt wurden</param>
        /// <returns>Task</returns>
        public async Task<bool> GetGuests(bool bForceRefresh)
        {
            // The cached result is reused only when both host and guest list were loaded before; a
            // failed earlier load leaves one of them null and forces a new query even without
            // bForceRefresh.
            if (_guests != null && _host != null && !bForceRefresh)
                return true;

            // The blocking WMI work runs on a thread-pool task so the caller's thread is not held
            // while the host is queried.
            Task<bool> t = new Task<bool>(() => { return GetGuestVm(); });
            t.Start();
            return await t;
        }

        /// <summary>
        /// Prüft ob der angegebene Host der lokale Rechner ist.
        /// </summary>
        /// <param name="hostNameOrAddress">Name oder Adresse des Hosts</param>
        /// <returns>true wenn es sich um den lokalen Rechner handelt</returns>
        public static bool IsLocalhost(string hostNameOrAddress)
        {
            if (string.IsNullOrEmpty(hostNameOrAddress))
                return false;

            try
            {
                // Both lists come from DNS, so a host name that resolves to any address of this
                // machine, or to a loopback address, counts as local.
                IPAddress[] hostIPs = Dns.GetHostAddresses(hostNameOrAddress);
                IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());
                return hostIPs.Any(hostIP => IPAddress.IsLoopback(hostIP) || localIPs.Contains(hostIP));
            }
            catch
            {
                // A resolution failure is treated as a remote host, so explicit credentials are
                // then used if a user name is set.
                return false;
            }
        }

        /// <summary>
        /// Die Verbindung zum Host herstellen.
        /// </summary>
        /// <returns>ManagementScope oder null bei Fehler</returns>
        private ManagementScope Connect()
        {
            try
            {
                ConnectionOptions connection;
                // Without a user name, or when the host resolves to this machine, the current
                // Windows identity is used. WMI rejects explicit credentials for local
                // connections, so they are never passed there even when they are set.
                if (string.IsNullOrEmpty(UserName) || IsLocalhost(HostName))
                    connection = new ConnectionOptions();
                else
                    connection = new ConnectionOptions(
                        "en-US",
                        $"{Domain}\\{UserName}",
                        Password,
                        null,
                        ImpersonationLevel.Impersonate,
                        AuthenticationLevel.Default, false, null,
                        TimeSpan.FromSeconds(5));
                // The locale is set after construction so local and remote connections use it
                // alike. 409 is the LCID for en-US, matching the culture passed for remote logins.
                connection.Locale = "MS_409";

                ManagementPath t = new ManagementPath
                {
                    Server = HostName,
                    NamespacePath = @"root\virtualization\v2"
                };

                ManagementScope scope = new ManagementScope(t, connection);
                scope.Connect();
                return scope;
            }
            catch (Exception exc)
            {
                _log.Error(exc, "Hyper-V - Connect");
            }

            return null;
        }

        /// <summary>
        /// Die Verbindung zum Host herstellen.
        /// </summary>
        /// <returns>ManagementScope oder null bei Fehler</returns>
        private ManagementScope ConnectCim()
        {
            try
            {
                ConnectionOptions connection;
                if (string.IsNullOrEmpty(UserName) || IsLocalhost(HostName))
                    connection = new ConnectionOptions();
                else
                    connection = new ConnectionOptions(
                        "en-US",
                        $"{Domain}\\{UserName}",
                        Password,
                        null,
                        ImpersonationLevel.Impersonate,
                        AuthenticationLevel.Default, false, null,
                        TimeSpan.FromSeconds(5));

                ManagementPath t = new ManagementPath
                {
                    Server = HostName,
                    NamespacePath = @"root\cimV2"
                };

                ManagementScope scope = new ManagementScope(t, connection);
                scope.Connect();
                return scope;
            }
            catch (Exception exc)
            {
                _log.Error(exc, "Hyper-V - ConnectCim");
            }

            return null;
        }

        /// <summary>
        /// Liest die Informationen vom Host und den Guests ein
        /// </summary>
        /// <returns>False bei Fehler</returns>
        private bool GetGuestVm()
        {
            try
            {
                ManagementScope managementScope = Connect();
                if (managementScope == null)
                    return false;

                ManagementScope managementScopeCim = ConnectCim();
                if (managementScopeCim == null)
                    return false;

                var managementObject = HyperVManagement.GetOsLanguage(managementScopeCim);
                // CSName is the host's computer name as the host itself reports it, so the
                // virtualization queries below match it even when HostName is an IP address or
                // alias.
                string csname = managementObject["CSName"].ToString();

                var wmiHostProperties = HyperVManagement.GetHost(managementScope, csname);
                if (wmiHostProperties != null)
                {
                    _host = new HyperVInfo(wmiHostProperties);
                    _host.Name = wmiHostProperties["ElementName"].ToString();
                    _host.VmType = HyperVManagement.VmTypes.Host;
                    _host.State = (HyperVManagement.VmState) (ushort) wmiHostProperties["EnabledState"];
                    _host.Id = wmiHostProperties["Name"].ToString();
                    _host.HealthState = (HyperVManagement.VmHealthState) (ushort) wmiHostProperties["HealthState"];
                }

                // The list is replaced before guests are added, so a failure partway leaves a
                // partial list and GetGuests returns false.
                _guests = new List<HyperVInfo>();
                var wmiGuestsProperties = HyperVManagement.GetVirtualMachinesAll(managementScope, csname);
                foreach (var guest in wmiGuestsProperties)
                {
                    HyperVInfo guestInfo = new HyperVInfo(guest);
                    guestInfo.Name = guest["ElementName"].ToString();
                    guestInfo.VmType = HyperVManagement.VmTypes.Guest;

                    if (guest["InstallDate"] != null)
                    {
                        string sInstallDate = guest["InstallDate"].ToString();
                        // At least 14 characters are needed for the six fixed-width fields;
                        // shorter values leave the 1970-01-01 default set in the HyperVInfo
                        // constructor.
                        if (sInstallDate.Length > 13)
                        {
                            // CIM datetime strings start with yyyyMMddHHmmss, so
                            // "20230415093012.000000+060" gives 2023-04-15 09:30:12. The UTC
                            // offset after the seconds is ignored and the result has
                            // DateTimeKind.Unspecified.
                            int iYear = int.Parse(sInstallDate.Substring(0, 4));
                            int iMonth = int.Parse(sInstallDate.Substring(4, 2));
                            int iDay = int.Parse(sInstallDate.Substring(6, 2));
                            int iHour = int.Parse(sInstallDate.Substring(8, 2));
                            int iMinute = int.Parse(sInstallDate.Substring(10, 2));
                            int iSecond = int.Parse(sInstallDate.Substring(12, 2));

                            DateTime dtInstall = new DateTime(iYear, iMonth, iDay, iHour, iMinute, iSecond);
                            guestInfo.InstallDate = dtInstall;
                        }
                    }

                    if (guest["TimeOfLastStateChange"] != null)
                    {
                        string sTimeOfLastStateChange = guest["TimeOfLastStateChange"].ToString();
                        if (sTimeOfLastStateChange.Length > 13)
                        {
                            int iYear = int.Parse(sTimeOfLastStateChange.Substring(0, 4));
                            int iMonth = int.Parse(sTimeOfLastStateChange.Substring(4, 2));
                            int iDay = int.Parse(sTimeOfLastStateChange.Substring(6, 2));
                            int iHour = int.Parse(sTimeOfLastStateChange.Substring(8, 2));
                            int iMinute = int.Parse(sTimeOfLastStateChange.Substring(10, 2));
                            int iSecond = int.Parse(sTimeOfLastStateChange.Substring(12, 2));

                            DateTime dt = new DateTime(iYear, iMonth, iDay, iHour, iMinute, iSecond);
                            guestInfo.TimeOfLastStateChange = dt;
                        }
                    }

                    if (guest["TimeOfLastConfigurationChange"] != null)
                    {
                        string sTimeOfLastConfigurationChange = guest["TimeOfLastConfigurationChange"].ToString();
                        if (sTimeOfLastConfigurationChange.Length > 13)
                        {
                            int iYear = int.Parse(sTimeOfLastConfigurationChange.Substring(0, 4));
                            int iMonth = int.Parse(sTimeOfLastConfigurationChange.Substring(4, 2));
                            int iDay = int.Parse(sTimeOfLastConfigurationChange.Substring(6, 2));
                            int iHour = int.Parse(sTimeOfLastConfigurationChange.Substring(8, 2));
                            int iMinute = int.Parse(sTimeOfLastConfigurationChange.Substring(10, 2));
                            int iSecond = int.Parse(sTimeOfLastConfigurationChange.Substring(12, 2));

                            DateTime dt = new DateTime(iYear, iMonth, iDay, iHour, iMinute, iSecond);
                            guestInfo.TimeOfLastConfigurationChange = dt;
                        }
                    }

                    guestInfo.State = (HyperVManagement.VmState) (ushort) guest["EnabledState"];
                    // ProcessID is only a uint while the VM has a worker process; otherwise 0 is
                    // stored.
                    guestInfo.ProcessId = guest["ProcessID"] is uint ? (uint) guest["ProcessID"] : 0;
                    guestInfo.Id = guest["Name"].ToString();
                    guestInfo.HealthState = (HyperVManagement.VmHealthState) (ushort) guest["HealthState"];
                    if (guest["OnTimeInMilliseconds"] != null)
                        guestInfo.UpTimeMilliseconds = (ulong) guest["OnTimeInMilliseconds"];
                    guestInfo.Caption = guest["Caption"].ToString();

                    // The memory settings are looked up through this guest's own WMI object and
                    // Id, so WmiObjekt and Id must be set before this call.
                    GetGuestMemoryInfo(ref guestInfo);

                    _guests.Add(guestInfo);
                }
            }
            catch (Exception exc)
            {
                _log.Error(exc, "Hyper-V - GetGuestVm");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Informationen über die Speicher-Konfiguration des Guests.
        /// </summary>
        /// <param name="guestInfo">Informationen über den Guest</param>
        private void GetGuestMemoryInfo(ref HyperVInfo guestInfo)
        {
            var wmiMemoryProperties = HyperVManagement.GetVirtualMachineMemory(guestInfo.WmiObjekt, guestInfo.Id);
            if (wmiMemoryProperties["DynamicMemoryEnabled"] != null)
                guestInfo.DynamicMemoryEnabled = (bool) wmiMemoryProperties["DynamicMemoryEnabled"];

            if (wmiMemoryProperties["VirtualQuantity"] != null)
                guestInfo.VirtualMemoryStatic = int.Parse(wmiMemoryProperties["VirtualQuantity"].ToString());

            // Limit and Reservation go to the maximum and minimum dynamic sizes. They are shown
            // only when DynamicMemoryEnabled is true; see the *Formated properties.
            if (wmiMemoryProperties["Limit"] != null)
                guestInfo.VirtalMemoryMax = int.Parse(wmiMemoryProperties["Limit"].ToString());

            if (wmiMemoryProperties["Reservation"] != null)
                guestInfo.VirtualMemoryMin = int.Parse(wmiMemoryProperties["Reservation"].ToString());
        }

        /// <summary>
        /// Ändert den Status einer VM.
        /// </summary>
        /// <param name="sVmId">Die Id der VM die verändert werden soll</param>
        /// <param name="state">Der neue Status</param>
        /// <returns>Task</returns>
        public async Task<int> ChangeVmState(string sVmId, HyperVManagement.VmRequestedState state)
        {
            // Without a loaded guest list there is no WMI object to act on, so -1 is returned
            // before a task is started.
            if (_guests == null)
                return -1;

            Task<int> t = new Task<int>(() => { return ChangeVmStateAsync(sVmId, state); });
            t.Start();
            return await t;
        }

        /// <summary>
        /// Ändert den Status einer VM asynchron.
        /// </summary>
        /// <param name="sVmId"></param>
        /// <param name="state">Der neue Status</param>
        /// <returns>0 - Alles ok</returns>
        private int ChangeVmStateAsync(string sVmId, HyperVManagement.VmRequestedState state)
        {
            if (_guests == null)
                return -1;

            try
            {
                // An unknown id falls through the loop and returns 0, the same value as success.
                foreach (var guestInfo in _guests)
                {
                    if (guestInfo.Id.Equals(sVmId))
                    {
                        // A shutdown request goes through the guest's shutdown component with
                        // Force set, not through RequestStateChange.
                        if (state.Equals(HyperVManagement.VmRequestedState.Shutdown))
                            return ShutdownVmAsync(guestInfo, true, "");

                        // A nonzero result here is returned unchanged to the caller.
                        return (int) HyperVManagement.RequestStateChange(guestInfo.WmiObjekt, state);
                    }
                }
            }
            catch (Exception exc)
            {
                _log.Error(exc);
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// Fährt einen Guest herunter.
        /// </summary>
        /// <param name="guestInfo"></param>
        /// <param name="forceShutdown"></param>
        /// <param name="reason"></param>
        /// <returns>0 - Alles ok</returns>
        private int ShutdownVmAsync(HyperVInfo guestInfo, bool forceShutdown, string reason)
        {
            ManagementObject shutdownComponent = HyperVManagement.GetShutdownObject(guestInfo.WmiObjekt, guestInfo.Id);
            if (shutdownComponent != null)
            {
                var inParams = shutdownComponent.GetMethodParameters("InitiateShutdown");
                inParams["Force"] = forceShutdown;
                inParams["Reason"] = reason;
                var resultShutdown = shutdownComponent.InvokeMethod("InitiateShutdown", inParams, null);
                ushort jobStatus = 0;

                // Change Status: Wurde der Befehl abgearbeitet?
                if ((uint) resultShutdown["ReturnValue"] == 4096)
                {
                    // Change Status: Früfen ob es ein Job Object ist
                    if (Utility.JobCompleted(resultShutdown, guestInfo.WmiObjekt.Scope, out jobStatus))
                        return 0;
                    return jobStatus;
                }

                if ((uint) resultShutdown["ReturnValue"] == 0)
                    return 0;

                return (int) resultShutdown["ReturnValue"];
            }

            // -3 means no shutdown component was found for the guest, for example when integration
            // services are missing or off.
            return -3;
        }

        /// <summary>
        /// Besorgt sich das Vorschaubild des Guests.
        /// </summary>
        /// <param name="sVmId">Die Id der VM</param>
        /// <param name="imageSize">Die gewünschte Bildgröße</param>
        /// <returns>Bild des Guests oder ein graues Bild falls das nicht funktioniert</returns>
        public async Task<Image> GetThumbnail(string sVmId, Size imageSize)
        {
            if (_guests == null)
            {
                // A 1x1 gray pixel scaled to imageSize gives a uniform gray placeholder of the
                // requested size.
                Bitmap bitmap = new Bitmap(1, 1);
                bitmap.SetPixel(0, 0, Color.Gray);
                return new Bitmap(bitmap, imageSize);
            }

            Task<Image> t = new Task<Image>(() => { return GetThumbnailAsync(sVmId, imageSize); });
            t.Start();
            return await t;
        }

        /// <summary>
        /// Besorgt sich das Vorschaubild des Guests asynchron.
        /// </summary>
        /// <param name="sVmId">Die Id der VM</param>
        /// <param name="imageSize">Die gewünschte Bildgröße</param>
        /// <returns>Bild des Guests oder ein graues Bild falls das nicht funktioniert</returns>
        private Image GetThumbnailAsync(string sVmId, Size imageSize)
        {
            foreach (var guestInfo in _guests)
            {
                if (guestInfo.Id.Equals(sVmId))
                {
                    // A disabled (off) VM has no display to capture, so it gets the gray
                    // placeholder.
                    if (guestInfo.State != HyperVManagement.VmState.Disabled)
                    {
                        var byte_array = HyperVManagement.GetThumbnail(guestInfo.WmiObjekt, imageSize);
                        if (byte_array != null)
                        {
                            // The host returns raw RGB565 pixels, 2 bytes each, so a 320x240
                            // request copies 320*240*2 = 153600 bytes. This relies on the stride
                            // equalling Width*2, which holds when Width is even; odd widths pad
                            // every row.
                            Bitmap bitmap = new Bitmap(imageSize.Width, imageSize.Height,
                                PixelFormat.Format16bppRgb565);

                            Rectangle rect = new Rectangle(0, 0, imageSize.Width, imageSize.Height);
                            BitmapData bitmapData = bitmap.LockBits(
                                rect,
                                ImageLockMode.WriteOnly,
                                PixelFormat.Format16bppRgb565);

                            System.Runtime.InteropServices.Marshal.Copy(byte_array, 0, bitmapData.Scan0,
                                imageSize.Width * imageSize.Height * 2);

                            bitmap.UnlockBits(bitmapData);
                            return bitmap;
                        }
                    }

                    Bitmap bitmap2 = new Bitmap(1, 1);
                    bitmap2.SetPixel(0, 0, Color.Gray);
                    return new Bitmap(bitmap2, imageSize);
                }
            }

            // null, unlike the gray image, means the id is not in the guest list.
            return null;
        }

        /// <summary>
        /// Einlesen der weitere Informationen über einen Guest.
        /// </summary>
        /// <param name="sVmId">Die Id der VM</param>
        /// <returns></returns>
        public async Task<bool> GetDetails(string sVmId)
        {
            Task<bool> t = new Task<bool>(() => { return GetDetailsAsync(sVmId); });
            t.Start();
            return await t;
        }

        /// <summary>
        /// Einlesen der weitere Informationen über alle Guest.
        /// </summary>
        public async void GetAllDetails()
        {
            // Details are fetched one guest after another, not in parallel. As async void, errors
            // cannot be awaited by the caller and Guests must already be loaded.
            foreach (var guestInfo in Guests)
            {
                Task<bool> t = new Task<bool>(() => { return GetDetailsAsync(guestInfo.Id); });
                t.Start();
                await t;
            }
        }

        /// <summary>
        /// Einlesen der weitere Informationen über einen Guest.
        /// </summary>
        /// <param name="sVmId">Die Id der VM</param>
        /// <returns></returns>
        private bool GetDetailsAsync(string sVmId)
        {
            foreach (var guestInfo in _guests)
            {
                if (guestInfo.Id.Equals(sVmId))
                {
                    ManagementObject managementObject = HyperVManagement.GetVirtualMachineDetails(guestInfo.WmiObjekt, sVmId);
                    if (managementObject["Notes"] != null)
                    {
                        string sNotes = string.Empty;
                        // Notes is a string array and is joined without a separator.
                        string[] arNotes = (string[])managementObject["Notes"];
                        foreach (string sNote in arNotes)
                            sNotes += sNote;

                        guestInfo.Description = sNotes;
                    }

                    if (managementObject["Version"] != null)
                        guestInfo.ConfigVersion = managementObject["Version"].ToString();

                    string sSubtype = managementObject["VirtualSystemSubType"].ToString();
                    // SubType 1 and 2 map to generation 1 and 2; any other value leaves Generation
                    // unchanged.
                    if (sSubtype.Equals("Microsoft:Hyper-V:SubType:1"))
                        guestInfo.Generation = HyperVManagement.VirtualSystemSubType.Generation1;
                    else if (sSubtype.Equals("Microsoft:Hyper-V:SubType:2"))
                        guestInfo.Generation = HyperVManagement.VirtualSystemSubType.Generation2;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gesamter Speicher
        /// </summary>
        /// <returns>Gesamt Speicher in KB</returns>
        public ulong TotalMemoryKb { get; set; }

        /// <summary>
        /// Freier Speicher
        /// </summary>
        /// <returns>Freier Speicher in KB</returns>
        public ulong FreeVirtualMemoryKb { get; set; }

        /// <summary>
        /// CPU Auslastung
        /// </summary>
        /// <returns>CPU Auslastung in %</returns>
        public ushort CpuUsagePercent { get; set; }

        /// <summary>
        /// Letzte Exception die aufgetreten ist
        /// </summary>
        public Exception LastErrorException { get; set; }

        /// <summary>
        /// Die Ressourcen-Informationen des Hosts in einem eigenen Task abfragen.
        /// </summary>
        /// <returns>Task</returns>
        public async Task<bool> GetHostResources()
        {
            Task<bool> t = new Task<bool>(() => { return GetHostResourcesAsync(); });
            t.Start();
            return await t;
        }

        /// <summary>
        /// Holt die Resourcen Informationen ab.
        /// </summary>
        /// <returns>true wenn Information erfolgreich abgeholt werden konnte </returns>
        private bool GetHostResourcesAsync()
        {
            ulong total;
            ulong free;
            ushort cpuUsage;
            bool bRet = false;
            try
            {
                ManagementScope managementScopeCim = ConnectCim();
                if (managementScopeCim == null)
                    return bRet;

                // The values are copied even when GetHostMemory returns false, so the properties
                // may then hold whatever it wrote to the out parameters.
                bRet = HyperVManagement.GetHostMemory(managementScopeCim, out total, out free, out cpuUsage);
                CpuUsagePercent = cpuUsage;
                FreeVirtualMemoryKb = free;
                TotalMemoryKb = total;
            }
            catch (Exception exc)
            {
                // Errors are kept in LastErrorException rather than logged, and the method returns
                // false.
                LastErrorException = exc;
            }

            return bRet;
        }

        /// <summary>
        /// Geschützer NLog Logger.
        /// </summary>
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Informationen zu einem Host oder Guest.
        /// </summary>
        public class HyperVInfo
        {
            /// <summary>
            /// Id der VM
            /// </summary>
            public string Id { get; set; }

            /// <summary>
            /// Name der VM
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Status der VM
            /// </summary>
            public HyperVManagement.VmState State { get; set; }

            /// <summary>
            /// Uptime formatiert
            /// </summary>
            /// <returns>Uptime formstiert wie (DD:HH:mm:ss)</returns>
            public string UpTime => TimeSpan.FromMilliseconds(UpTimeMilliseconds).ToString(@"dd\.hh\:mm\:ss");

            /// <summary>
            /// Der Gesundheitszustand vom Guest
            /// </summary>
            public HyperVManagement.VmHealthState HealthState { get; set; }

            /// <summary>
            /// Installationsdatum
            /// </summary>
            public DateTime InstallDate { get; set; }

            /// <summary>
            /// Die Prozess Id
            /// </summary>
            public uint ProcessId { get; set; }

            /// <summary>
            /// Die Zeit die der Guest (in Ms) schon läuft wird gesichert weil man daraus dann die Upime formatieren
            /// soll. Darf von außen nicht bekannt sein.
            /// </summary>
            public ulong UpTimeMilliseconds { private get; set; }

            /// <summary>
            /// Host oder Guest
            /// </summary>
            public HyperVManagement.VmTypes VmType { get; set; }

            /// <summary>
            /// Caption
            /// </summary>
            public string Caption { get; set; }

            /// <summary>
            /// Beschreforung
            /// </summary>
            public string Description { get; set; }

            /// <summary>
            /// Config Version
            /// </summary>
            public string ConfigVersion { get; set; }

            /// <summary>
            /// Generation
            /// </summary>
            public HyperVManagement.VirtualSystemSubType Generation { get; set; }

            /// <summary>
            /// Zeitpunkt der letzte Zustandsänderung
            /// </summary>
            public DateTime TimeOfLastStateChange { get; set; }

            /// <summary>
            /// Zeitpunkt der letzte Konfigurationsänderung
            /// </summary>
            public DateTime TimeOfLastConfigurationChange { get; set; }

            /// <summary>
            ///  Dynamischer Speicher aktiviert
            /// </summary>
            public bool DynamicMemoryEnabled { get; set; }

            /// <summary>
            /// Die Größe des statischen Speichers
            /// </summary>
            public int VirtualMemoryStatic { get; set; }

            /// <summary>
            /// Die Größe des minimal dynamischen Speichers
            /// </summary>
            public int VirtualMemoryMin { get; set; }

            /// <summary>
            /// Die Größe des maximal dynamischen Speichers
            /// </summary>
            public int VirtalMemoryMax { get; set; }

            /// <summary>
            /// Wandelt den Speicher in ein formatierte Zeichenkette
            /// </summary>
            /// <returns>Statischer Speicher</returns>
            public string VirtualMemoryStaticFormated => string.Format("{0} MB", VirtualMemoryStatic);

            /// <summary>
            /// Wandelt den Speicher in ein formatierte Zeichenkette
            /// </summary>
            /// <returns>Mindest dynamischer Speicher</returns>
            public string VirtualMemoryMinFormated => DynamicMemoryEnabled ? string.Format("{0} MB", VirtualMemoryMin) : "-";

            /// <summary>
            /// Wandelt den Speicher in ein formatierte Zeichenkette
            /// </summary>
            /// <returns>Maximal dynamischer Speicher</returns>
            public string VirtalMemoryMaxFormated => DynamicMemoryEnabled ? string.Format("{0} MB", VirtalMemoryMax) : "-";

            /// <summary>
            /// Die VM
            /// </summary>
            internal ManagementObject WmiObjekt;

            /// <summary>
            /// Konstruktor für interne Verwendung.
            /// </summary>
            /// <param name="wmiObject">Zeiger auf die VM</param>
            internal HyperVInfo(ManagementObject wmiObject)
            {
                // The WMI object is kept for later state changes, thumbnails and detail queries on
                // this VM.
                WmiObjekt = wmiObject;
                State = HyperVManagement.VmState.Unknown;
                // 1970-01-01 marks a date that the host did not report or that could not be
                // parsed.
                InstallDate = new DateTime(1970, 1, 1);
                TimeOfLastStateChange = new DateTime(1970, 1, 1);
                TimeOfLastConfigurationChange = new DateTime(1970, 1, 1);
            }
        }
    }
}
