/*
 * Decodes a raw current-measurement response into per-channel objects held in the inherited
 * Channels collection. The parameterless constructor creates the channel objects. ComputeValues
 * then fills channels 1 to 8 from the response's values, minima, maxima and alarm bits, stamped
 * with the given PC time.
 */
using Melvitia.Utils.ConvertUtils;
using System;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    public class ULoggerCurrentMeasuredDataDecoded : DeviceCurrentMeasuredDataDecoded
    {
        public const byte ULOGGER_MAX_CHANNELS = 8;

        public ULoggerCurrentMeasuredDataDecoded()
        {
            // Creates channels 1 to 13 (8 + 5), though ComputeValues only updates channels 1 to 8.
            for (int i = 1; i <= ULOGGER_MAX_CHANNELS + 5; i++)
            {
                Channels.Add(new ULoggerChannelCurrentMeasuredDataDecoded(i));
            }
        }

        public ULoggerCurrentMeasuredDataDecoded(ULoggerReadCurrentMeasuredDataResponseData uloggerCurrentMeasuredData, DateTime valuePCTime) : this()
        {
            ComputeValues(uloggerCurrentMeasuredData, valuePCTime);
        }

        public void ComputeValues(ULoggerReadCurrentMeasuredDataResponseData uloggerCurrentMeasuredData, DateTime valuePCTime)
        {
            if (uloggerCurrentMeasuredData == null)
            {
                throw new ArgumentNullException("uloggerCurrentMeasuredData");
            }
            // Channel numbers start at 1 while the response indexers start at 0, hence chNum = i -
            // 1.
            for (int i = 1; i <= ULOGGER_MAX_CHANNELS; i++)
            {
                int chNum = i - 1;
                // Bit i-1 of each alarm byte flags channel i; for example, Alarm1 = 0x05 sets
                // alarm1 for channels 1 and 3.
                bool alarm1 = ((uloggerCurrentMeasuredData.Alarm1 & (1 << i - 1)) != 0);
                bool alarm2 = ((uloggerCurrentMeasuredData.Alarm2 & (1 << i - 1)) != 0);
                ChannelCurrentMeasuredDataDecoded channel = GetChannelByNumber(i);

                // A missing or differently typed channel is skipped without error.
                if (channel != null && channel is ULoggerChannelCurrentMeasuredDataDecoded)
                {
                    (channel as ULoggerChannelCurrentMeasuredDataDecoded).SetValues(
                        uloggerCurrentMeasuredData.Values[chNum],
                        valuePCTime,
                        uloggerCurrentMeasuredData.ATime,
                        uloggerCurrentMeasuredData.MinValues[chNum],
                        uloggerCurrentMeasuredData.MaxValues[chNum],
                        alarm1,
                        alarm2
                        );
                }
            }
        }
    }
}
