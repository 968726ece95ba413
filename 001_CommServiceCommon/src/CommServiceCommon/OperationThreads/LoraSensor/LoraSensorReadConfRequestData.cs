/*
 * Request to read the device configuration; ReadDeviceInfoData starts as true, so device-info data
 * is requested unless a caller clears it.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.LoraSensor
{
    [DataContract]
    public class LoraSensorReadConfRequestData : LoraSensorRequestData // 9.3.3. Read configuration - 0x5a
    {
        [DataMember]
        public bool ReadDeviceInfoData { get; set; } = true;

        public LoraSensorReadConfRequestData() : base()
        {
        }
    }
}
