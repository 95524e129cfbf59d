using System.ServiceModel;

namespace Ixvivel.RdpManager
{
    /// <summary>
    /// The single-instance service: a later launch hands its command line to the first instance.
    /// </summary>
    [ServiceContract]
    public interface IArgsReceiver
    {
        [OperationContract]
        void PassArgs(string[] args);
    }
}
