using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Management;

namespace Ixvivel.RdpManager.Protocol.Rdp.HyperV
{
    /// <summary>
    /// WMI queries of the Hyper-V (root\virtualization\v2) and CIM (root\cimV2) namespaces that
    /// HyperVHost builds on.
    /// </summary>
    public static class HyperVManagement
    {
        #region Enums

        public enum VmTypes
        {
            Host,
            Guest
        }

        /// <summary>
        /// EnabledState of a computer system.
        /// </summary>
        public enum VmState
        {
            Unknown = 0,
            Other = 1,
            Enabled = 2,
            Disabled = 3,
            ShuttingDown = 4,
            NotApplicable = 5,
            EnabledButOffline = 6,
            InTest = 7,
            Deferred = 8,
            Quiesce = 9,
            Starting = 10
        }

        /// <summary>
        /// HealthState of a computer system.
        /// </summary>
        public enum VmHealthState
        {
            Unknown = 0,
            Ok = 5,
            MajorFailure = 20,
            CriticalFailure = 25
        }

        /// <summary>
        /// RequestedState of RequestStateChange; Shutdown goes through the guest's shutdown component.
        /// </summary>
        public enum VmRequestedState
        {
            Start = 2,
            TurnOff = 3,
            Shutdown = 4
        }

        public enum VirtualSystemSubType
        {
            Generation1,
            Generation2
        }

        #endregion

        #region Queries

        public static ManagementObject GetOsLanguage(ManagementScope scope)
        {
            return Query(scope, "SELECT * FROM Win32_OperatingSystem");
        }

        /// <summary>
        /// The host's own computer system, or null.
        /// </summary>
        public static ManagementObject GetHost(ManagementScope scope, string csname)
        {
            return Query(scope, $"SELECT * FROM Msvm_ComputerSystem WHERE Name = '{Escape(csname)}'");
        }

        /// <summary>
        /// Every computer system but the host: the virtual machines.
        /// </summary>
        public static IEnumerable<ManagementObject> GetVirtualMachinesAll(ManagementScope scope, string csname)
        {
            return QueryAll(scope, $"SELECT * FROM Msvm_ComputerSystem WHERE Name <> '{Escape(csname)}'");
        }

        /// <summary>
        /// The memory settings of the VM's current configuration.
        /// </summary>
        public static ManagementObject GetVirtualMachineMemory(ManagementObject vm, string id)
        {
            return Query(vm.Scope, $"SELECT * FROM Msvm_MemorySettingData WHERE InstanceID LIKE 'Microsoft:{Escape(id)}\\\\%'");
        }

        /// <summary>
        /// The VM's current configuration (its virtual system setting data).
        /// </summary>
        public static ManagementObject GetVirtualMachineDetails(ManagementObject vm, string id)
        {
            return Query(vm.Scope, $"SELECT * FROM Msvm_VirtualSystemSettingData WHERE InstanceID = 'Microsoft:{Escape(id)}'");
        }

        /// <summary>
        /// The guest's shutdown component, or null when its integration service is missing.
        /// </summary>
        public static ManagementObject GetShutdownObject(ManagementObject vm, string id)
        {
            return Query(vm.Scope, $"SELECT * FROM Msvm_ShutdownComponent WHERE SystemName = '{Escape(id)}'");
        }

        #endregion

        #region Methods

        /// <summary>
        /// 0 when the state change is done, else the WMI or job error code.
        /// </summary>
        public static uint RequestStateChange(ManagementObject vm, VmRequestedState state)
        {
            var inParams = vm.GetMethodParameters("RequestStateChange");
            inParams["RequestedState"] = (ushort)state;
            var outParams = vm.InvokeMethod("RequestStateChange", inParams, null);
            var returnValue = (uint)outParams["ReturnValue"];
            if (returnValue != 4096)
                return returnValue;

            ushort errorCode;
            return Utility.JobCompleted(outParams, vm.Scope, out errorCode) ? 0 : (uint)errorCode;
        }

        /// <summary>
        /// The VM's screen as raw RGB565 pixels of the given size, or null.
        /// </summary>
        public static byte[] GetThumbnail(ManagementObject vm, Size imageSize)
        {
            var settings = GetVirtualMachineDetails(vm, vm["Name"].ToString());
            var service = Query(vm.Scope, "SELECT * FROM Msvm_VirtualSystemManagementService");
            if (settings == null || service == null)
                return null;

            var inParams = service.GetMethodParameters("GetVirtualSystemThumbnailImage");
            inParams["TargetSystem"] = settings.Path.Path;
            inParams["WidthPixels"] = (ushort)imageSize.Width;
            inParams["HeightPixels"] = (ushort)imageSize.Height;
            var outParams = service.InvokeMethod("GetVirtualSystemThumbnailImage", inParams, null);
            return (uint)outParams["ReturnValue"] == 0 ? (byte[])outParams["ImageData"] : null;
        }

        /// <summary>
        /// Physical memory in KB and the mean load of the processors in percent.
        /// </summary>
        public static bool GetHostMemory(ManagementScope scope, out ulong totalKb, out ulong freeKb, out ushort cpuPercent)
        {
            totalKb = 0;
            freeKb = 0;
            cpuPercent = 0;
            var os = GetOsLanguage(scope);
            if (os == null)
                return false;

            totalKb = (ulong)os["TotalVisibleMemorySize"];
            freeKb = (ulong)os["FreePhysicalMemory"];
            var loads = QueryAll(scope, "SELECT LoadPercentage FROM Win32_Processor")
                .Where(p => p["LoadPercentage"] != null).Select(p => (int)(ushort)p["LoadPercentage"]).ToList();
            if (loads.Count > 0)
                cpuPercent = (ushort)loads.Average();
            return true;
        }

        #endregion

        #region Helper

        private static ManagementObject Query(ManagementScope scope, string query)
        {
            return QueryAll(scope, query).FirstOrDefault();
        }

        private static IEnumerable<ManagementObject> QueryAll(ManagementScope scope, string query)
        {
            using (var searcher = new ManagementObjectSearcher(scope, new ObjectQuery(query)))
            {
                return searcher.Get().Cast<ManagementObject>().ToList();
            }
        }

        /// <summary>
        /// WQL takes no parameters: quotes and backslashes in a value are escaped.
        /// </summary>
        private static string Escape(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        #endregion
    }
}
