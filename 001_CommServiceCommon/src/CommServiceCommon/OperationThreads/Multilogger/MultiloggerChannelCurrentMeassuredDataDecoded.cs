/*
 * Current reading of one multilogger channel: actual, minimum and maximum values decoded from a
 * 12-byte slice, plus the channel's two alarm flags.
 */
using System;
using Melvitia.Types;

namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    public class MultiloggerChannelCurrentMeassuredDataDecoded : ChannelCurrentMeasuredDataDecoded
    {
        /// <summary>
        /// Creates a numbered channel that holds no values yet; SetValues fills it later.
        /// </summary>
        public MultiloggerChannelCurrentMeassuredDataDecoded(int aNumber) : base(aNumber) { }

        public MultiloggerChannelCurrentMeassuredDataDecoded(int aNumber, byte[] channelInArray, DateTime aValueDateTime, DateTime valuePCTime, bool aAlarm1, bool aAlarm2) : base(aNumber)
        {
            SetValues(channelInArray, aValueDateTime, valuePCTime, aAlarm1, aAlarm2);
        }

        public bool Alarm1 { get; set; }
        public bool Alarm2 { get; set; }

        /// <summary>
        /// The alarm state is derived from Alarm1 or Alarm2, and assigning IsAlarm has no effect.
        /// </summary>
        public override bool IsAlarm
        {
            get
            {
                return Alarm1 || Alarm2;
            }

            set
            {
            }
        }

        /// <summary>
        /// The 12 bytes hold three 4-byte values: actual at offset 0, minimum at 4 and maximum at
        /// 8. A slice of any other length is rejected before anything is assigned.
        /// </summary>
        public void SetValues(byte[] channelInArray, DateTime aValueDateTime, DateTime valuePCTime, bool aAlarm1, bool aAlarm2)
        {
            if (channelInArray == null)
                throw new ArgumentNullException(nameof(channelInArray));
            if (channelInArray.Length != 12)
                throw new ArgumentOutOfRangeException(nameof(channelInArray), "Argument channelInArray must be 12 length.");

            ValueTime = aValueDateTime;
            ValuePCTime = valuePCTime;

            Actual = new FloatAndStateCommon(channelInArray, 0);
            Min = new FloatAndStateCommon(channelInArray, 4);
            Max = new FloatAndStateCommon(channelInArray, 8);

            Alarm1 = aAlarm1;
            Alarm2 = aAlarm2;
        }
    }
}
