/*
 * Decoded current measurement for one numbered ULogger channel, adding two alarm flags to the
 * shared channel base. SetValues is callable only within the assembly and fills the object from
 * raw byte arrays. It parses the time, actual, min and max values each from offset 0 of their own
 * array.
 */
using System;

using Melvitia.Utils.ConvertUtils;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    public class ULoggerChannelCurrentMeasuredDataDecoded : ChannelCurrentMeasuredDataDecoded
    {
        public bool Alarm1 { get; set; }
        public bool Alarm2 { get; set; }
        /// <summary>
        /// IsAlarm is true when either alarm flag is set. The setter discards assignments, so the
        /// value always follows Alarm1 and Alarm2.
        /// </summary>
        public override bool IsAlarm { get { return this.Alarm1 || this.Alarm2; } set { } }

        public ULoggerChannelCurrentMeasuredDataDecoded(int aNumber)
            : base(aNumber)
        { }

        public ULoggerChannelCurrentMeasuredDataDecoded(int aNumber, DateTime aValueDateTime, Types.FloatAndStateCommon aActualValue, Types.FloatAndStateCommon aMin, Types.FloatAndStateCommon aMax)
            : base(aNumber, aValueDateTime, aActualValue, aMin, aMax)
        { }

        internal void SetValues(byte[] valueData, DateTime valuePCTime, byte[] valueTime, byte[] minValueData, byte[] maxValueData, bool channelAlarm1, bool channelAlarm2)
        {
            this.Alarm1 = channelAlarm1;
            this.Alarm2 = channelAlarm2;

            this.ValuePCTime = valuePCTime;
            this.ValueTime = DateTimeConverts.BytesToDateTime(valueTime, 0);
            this.Actual = new Types.FloatAndStateCommon(valueData, 0);
            this.Min = new Types.FloatAndStateCommon(minValueData, 0);
            this.Max = new Types.FloatAndStateCommon(maxValueData, 0);
        }
    }
}
