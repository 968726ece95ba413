/*
 * Holds a channel helper and the request for current measured data; the request's flags pick the
 * RSLogger channels that also need min/max values. ChannelEnumToNumber maps a single channel flag
 * to its 1-based number, and ToString appends this class's field to the base description.
 */
namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    using System;
    using System.Text;

    public static class RSLoggerChannelsHelper
    {
        /// <summary>
        /// Converts one flag in RSLoggerChannelsEnum to the decimal number.
        /// </summary>
        public static int ChannelEnumToNumber(RSLoggerChannelsEnum ch)
        {
            // x & (x - 1) clears the lowest set bit, so the result is nonzero only when two or
            // more bits are set. Such values fail here; None passes this check and is rejected by
            // the switch below.
            if ((ch & (ch - 1)) != 0)
            {
                throw new ArgumentException("RSLoggerChannelsHelper.ChannelEnumToNumber " +
                    "argument ch can have only one flag set!");
            }

            switch (ch)
            {
                case RSLoggerChannelsEnum.None:
                    throw new ArgumentException("Can not call RSLoggerChannelsHelper.ChannelEnumToNumber " +
                    "with ch set to RSLoggerChannelsEnum.None.");
                case RSLoggerChannelsEnum.Ch1:
                    return 1;
                case RSLoggerChannelsEnum.Ch2:
                    return 2;
                case RSLoggerChannelsEnum.Ch3:
                    return 3;
                case RSLoggerChannelsEnum.Ch4:
                    return 4;
                case RSLoggerChannelsEnum.Ch5:
                    return 5;
                case RSLoggerChannelsEnum.Ch6:
                    return 6;
                // Reached by a single-bit value that names none of the six channels.
                default:
                    // Should never happen
                    throw new InvalidOperationException("RSLoggerChannelsHelper.ChannelEnumToNumber: unknown " +
                        "RSLoggerChannelsEnum set as ch parameter.");
            }
        }
    }

    [System.Runtime.Serialization.DataContract]
    public class RSLoggerReadCurrentMeasuredDataRequestData : RSLoggerRequestData
    {
        [System.Runtime.Serialization.DataMember]
        public RSLoggerChannelsEnum MinMaxRequestedForChannels
        {
            get;
            set;
        }

        /// <summary>
        /// The base text comes first, then this class's header and field, ending with a blank line.
        /// </summary>
        public override string ToString()
        {
            return new StringBuilder(base.ToString())
                .AppendLine("class RSLoggerReadCurrentMeasuredDataRequestData:")
                .Append("MinMaxRequestedForChannels = ")
                .AppendLine(MinMaxRequestedForChannels.ToString())
                .AppendLine()
                .ToString();
        }
    }
}
