using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.FlashMonitor
{
    /// <summary>
    /// Represents response data for Monitor opration.
    /// </summary>
    [DataContract]
    public class FlashMonitorResponseData : OpResponseData
    {
    }
}
