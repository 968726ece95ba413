using System.Runtime.Serialization;
using Melvitia.Types;

namespace Melvitia.CommService.Common.OperationThreads.FlashMonitor
{
    /// <summary>
    /// Reprezentuje základní třídu pro requesty
    /// </summary>
    [DataContract]
    [KnownType(typeof (FlashMonitorUpgradeFWRequestData))]
    public class FlashMonitorRequestData : OpRequestData
    {
    }
}
