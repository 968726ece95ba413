/*
 * Request data for a FlashMonitor firmware upgrade, holding a firmware byte image and a bool mask.
 * Verify requires both to be non-null and exactly 0xfc00 elements long.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.FlashMonitor
{
    [DataContract]
    public class FlashMonitorUpgradeFWRequestData : FlashMonitorRequestData
    {
        [DataMember]
        public byte[] Fw { get; set; }

        [DataMember]
        public bool[] FwMask { get; set; }

        /// <summary>
        /// This override does not call base.Verify. The null checks run first so the length checks
        /// never read a null array.
        /// </summary>
        public override void Verify()
        {
            if (Fw == null)
            {
                throw new ArgumentNullException(nameof(Fw), "Fw must not be null.");
            }
            if (FwMask == null)
            {
                throw new ArgumentNullException(nameof(FwMask), "FwMask must not be null.");
            }

            if (Fw.Length != 0xfc00)
            {
                throw new ArgumentOutOfRangeException(nameof(Fw));
            }
            if (FwMask.Length != 0xfc00)
            {
                throw new ArgumentOutOfRangeException(nameof(FwMask));
            }
        }
    }
}
