/*
 * Decoded current measurements for an RSLogger device. The constructor fills the inherited
 * Channels collection with one RSLogger channel object per channel, and each channel starts with
 * its alarm flag cleared.
 */
namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    using System;
    using Melvitia.Types;

    public class RSLoggerCurrentMeasuredDataDecoded : DeviceCurrentMeasuredDataDecoded
    {
        /// <summary>
        /// Channel count, and the number of channels the constructor creates.
        /// </summary>
        public const byte RSLOGGER_MAX_CHANNELS = 10;

        public RSLoggerCurrentMeasuredDataDecoded()
            : base()
        {
            // Channels are numbered from 1 up to and including 10, so the first entry added is
            // channel 1 and the last is channel 10.
            for (int i = 1; i <= RSLOGGER_MAX_CHANNELS; i++)
            {
                this.Channels.Add(new RSLoggerChannelCurrentMeasuredDataDecoded(i));
            }
        }
    }

    public class RSLoggerChannelCurrentMeasuredDataDecoded : ChannelCurrentMeasuredDataDecoded
    {
        /// <summary>
        /// Overrides the base alarm flag with a plain auto-property; both constructors set it to
        /// false, and nothing here sets it to true.
        /// </summary>
        public override bool IsAlarm { get; set; }

        public RSLoggerChannelCurrentMeasuredDataDecoded(int aNumber)
            : base(aNumber)
        {
            IsAlarm = false;
        }

        public RSLoggerChannelCurrentMeasuredDataDecoded(int aNumber, DateTime aValueDateTime, FloatAndStateCommon aActualValue, FloatAndStateCommon aMin, FloatAndStateCommon aMax)
            : base(aNumber, aValueDateTime, aActualValue, aMin, aMax)
        {
            IsAlarm = false;
        }
    }
}
