using System.Management;
using System.Threading;

namespace Ixvivel.RdpManager.Protocol.Rdp.HyperV
{
    public static class Utility
    {
        // Msvm_ConcreteJob.JobState values.
        private const ushort JobNew = 2, JobStarting = 3, JobRunning = 4, JobCompletedState = 7;

        /// <summary>
        /// Waits for the job a WMI method started (ReturnValue 4096) and tells whether it completed; if
        /// not, errorCode holds the job's ErrorCode.
        /// </summary>
        public static bool JobCompleted(ManagementBaseObject outParams, ManagementScope scope, out ushort errorCode)
        {
            errorCode = 0;
            var job = new ManagementObject(scope, new ManagementPath((string)outParams["Job"]), null);
            job.Get();
            var state = (ushort)job["JobState"];
            while (state == JobNew || state == JobStarting || state == JobRunning)
            {
                Thread.Sleep(1000);
                job.Get();
                state = (ushort)job["JobState"];
            }

            if (state == JobCompletedState)
                return true;

            errorCode = (ushort)job["ErrorCode"];
            return false;
        }
    }
}
