/*
 * Carries a request to clear a logger's counter or its min/max values, serialized as a data
 * contract. Verify runs the base checks first. Only when min/max clearing is chosen does it then
 * require a channel mask of exactly eight bits (ULOGGER_MAX_CHANNELS).
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerClearCounterAndMinMaxValuesRequestData : ULoggerRequestData
    {
        #region Properties

        [DataMember]
        public ULoggerClearCounterAndMinMaxSwitchEnum Switch { get; set; }

        [DataMember]
        public BitArray ChannelsMask { get; set; }

        #endregion Properties

        public override void Verify()
        {
            base.Verify();

            // Other switch values skip the mask check, so ChannelsMask may stay null for them.
            if (Switch == ULoggerClearCounterAndMinMaxSwitchEnum.ClearMinMaxValues)
            {
                if (ChannelsMask == null)
                {
                    throw new ArgumentNullException("ClearMinMaxChannelsMask");
                }
                if (ChannelsMask.Length != ULoggerCurrentMeasuredDataDecoded.ULOGGER_MAX_CHANNELS)
                {
                    throw new ArgumentOutOfRangeException("ClearMinMaxChannelsMask.Length");
                }
            }
        }
    }
}
