/*
 * Base request for the MSP bootloader operations; KnownType registers the firmware-upgrade
 * subclass for DataContract serialization.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.MspBootloader
{
    [DataContract]
    [KnownType(typeof(MspBootloaderUpgradeFWRequestData))]
    public class MspBootloaderRequestData : OpRequestData
    {
        public MspBootloaderRequestData() : base()
        {
        }
    }
}
