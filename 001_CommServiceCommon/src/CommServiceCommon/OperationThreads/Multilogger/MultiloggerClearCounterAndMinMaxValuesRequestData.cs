/*
 * Data-contract request for a Multilogger that picks what to clear through Switch and, for min/max
 * clearing, which channels through a bit mask. Verify runs the base checks first. It then checks
 * the mask only when Switch is ClearMinMaxValues, so other switch values may leave the mask null.
 * The mask's length must equal MultiloggerCurrentMeassuredDataDecoded.MULTILOGGER_MAX_CHANNELS.
 */
namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    using System;
    using System.Collections;
    using System.Runtime.Serialization;

    [DataContract]
    public class MultiloggerClearCounterAndMinMaxValuesRequestData : MultiloggerRequestData
    {
        [DataMember]
        public MultiloggerClearCounterAndMinMaxSwitchEnum Switch
        {
            get;
            set;
        }

        /// <summary>
        /// Array of Bits representing the (16) channels. When the bit is set to 1 the 
        /// Min/Max value will be reset on the appropriate channel.
        /// </summary>
        [DataMember]
        public BitArray ClearMinMaxChannelsMask
        {
            get;
            set;
        }

        public override void Verify()
        {
            base.Verify();

            // The mask rules apply only to min/max clearing; for example, a null mask passes when
            // Switch has any other value.
            if (Switch == MultiloggerClearCounterAndMinMaxSwitchEnum.ClearMinMaxValues)
            {
                if (ClearMinMaxChannelsMask == null)
                {
                    throw new ArgumentNullException("ClearMinMaxChannelsMask");
                }
                if (ClearMinMaxChannelsMask.Length != MultiloggerCurrentMeassuredDataDecoded.MULTILOGGER_MAX_CHANNELS)
                {
                    throw new ArgumentOutOfRangeException("ClearMinMaxChannelsMask.Length");
                }
            }
        }
    }
}
