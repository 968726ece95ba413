/*
 * Turns a raw current-measured-data reply into eight per-channel decoded records. The
 * parameterless constructor creates channels numbered 1 to 8. ComputeValues, which the second
 * constructor runs straight away, walks those numbers and looks each channel up by number. It
 * hands each channel its 4-byte value, minimum and maximum slices of the reply, the shared device
 * time ATime, the PC time and its two alarm bits. The channel records keep the decoded values, and
 * the reply array itself is only read.
 */
using Melvitia.StringUtils;
using Melvitia.Types;
using Melvitia.Utils.ConvertUtils;
using System;
using System.Diagnostics;

namespace Melvitia.CommService.Common.OperationThreads.WebSensor2
{
    public class WebSensor2CurMeasDecoded : DeviceCurrentMeasuredDataDecoded
    {
        public const byte WEBSENSOR2_SW_COUNTED_CHANNELS = 0;

        public WebSensor2CurMeasDecoded()
        {
            for (int i = 1; i <= 8; i++)
            {
                Channels.Add(new WebSensor2ChanCurMeasDecoded(i));
            }
        }

        public WebSensor2CurMeasDecoded(WebSensor2ReadCurrentMeasuredDataResponseData webSensor2CurrentMeasuredData, DateTime valuePCTime) : this()
        {
            ComputeValues(webSensor2CurrentMeasuredData, valuePCTime);
        }

        public void ComputeValues(WebSensor2ReadCurrentMeasuredDataResponseData respDt, DateTime valuePCTime)
        {
            if (respDt == null)
            {
                throw new ArgumentNullException(nameof(respDt));
            }
            for (int i = 1; i <= 8; i++)
            {
                int j = i - 1;
                // Bit i-1 of each alarm byte belongs to channel i. With Alarm1 = 0x05, channels 1
                // and 3 get Alarm1 true and all others false.
                bool alarm1 = (respDt.Alarm1 & (1 << (i - 1))) != 0;
                bool alarm2 = (respDt.Alarm2 & (1 << (i - 1))) != 0;
                // If the lookup yields no channel of this type, the assert fires in debug builds
                // only, and the channel keeps whatever values it had.
                if (GetChannelByNumber(i) is WebSensor2ChanCurMeasDecoded rc)
                {
                    rc.SetValues(respDt.Values[j], valuePCTime, respDt.ATime, respDt.MinValues[j], respDt.MaxValues[j], alarm1, alarm2);
                }
                else
                {
                    Debug.Assert(false);
                }
            }
        }
    }

    public class WebSensor2ChanCurMeasDecoded : ChannelCurrentMeasuredDataDecoded
    {
        public bool Alarm1 { get; set; }

        public bool Alarm2 { get; set; }

        public override bool IsAlarm
        {
            get => Alarm1 || Alarm2;
            // Assignments are discarded, so IsAlarm always reflects Alarm1 or Alarm2 as last set
            // by SetValues.
            set { }
        }

        public WebSensor2ChanCurMeasDecoded(int aNumber) : base(aNumber)
        {
        }

        public WebSensor2ChanCurMeasDecoded(int aNumber, DateTime aValueDateTime, FloatAndStateCommon aActualValue, FloatAndStateCommon aMin, FloatAndStateCommon aMax) : base(aNumber, aValueDateTime, aActualValue, aMin, aMax)
        {
        }

        internal void SetValues(ArraySegment<byte> valueData, DateTime valuePCTime, ArraySegment<byte> valueTime, ArraySegment<byte> minValueData, ArraySegment<byte> maxValueData, bool channelAlarm1, bool channelAlarm2)
        {
            Alarm1 = channelAlarm1;
            Alarm2 = channelAlarm2;

            ValuePCTime = valuePCTime;
            // Only each segment's Array and Offset reach the converters; the segment Count is not
            // used here.
            ValueTime = DateTimeConverts.BytesToDateTime(valueTime.Array, valueTime.Offset);
            Actual = new FloatAndStateCommon(valueData.Array, valueData.Offset);
            Min = new FloatAndStateCommon(minValueData.Array, minValueData.Offset);
            Max = new FloatAndStateCommon(maxValueData.Array, maxValueData.Offset);
        }
    }
}
