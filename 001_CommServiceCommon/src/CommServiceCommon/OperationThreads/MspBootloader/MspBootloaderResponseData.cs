/*
 * Base response for the MSP bootloader operations; it adds nothing to OpResponseData.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.MspBootloader
{
    [DataContract]
    public class MspBootloaderResponseData : OpResponseData
    {
        public MspBootloaderResponseData() : base()
        {
        }
    }
}
