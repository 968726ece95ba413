/*
 * Decodes a 16-byte RTC block into the response object, setting the raw bytes, a low-voltage flag,
 * a BCD-coded device time and three alarm bytes, and marking the time valid only when decoding
 * succeeds.
 */
using System;
using Melvitia.Utils.ConvertUtils;

namespace Melvitia.CommService.Common.Common
{
    /// <summary>
    /// Helper pro prace s daty RTC konfigurace.
    /// </summary>
    public static class ReadRTCResponseHelper
    {
        public static void ReadFromRtcCreateResponseData(byte[] data, IMultiloggerRSLoggerReadRTCResponse response)
        {
            if (data.Length != 16)
            {
                throw new ArgumentOutOfRangeException(nameof(data));
            }

            response.data = data;

            response.ValidDtDevice = false;

            try
            {
                response.LowVoltageDetect = (data[2] & 0x80) != 0x0;

                int yearDev = Numerics.BcdToInt(data[8]);
                // The two-digit BCD year pivots at 70: 0x24 gives 24 and the year 2024, 0x85 gives
                // 85 and the year 1985, and exactly 70 gives 2070.
                yearDev = yearDev > 70 ? 1900 + yearDev : 2000 + yearDev;
                response.DtDevice = new DateTime(yearDev, Numerics.BcdToInt(data[7]), Numerics.BcdToInt(data[5]),
                    Numerics.BcdToInt(data[4]), Numerics.BcdToInt(data[3]), Numerics.BcdToInt((byte)(data[2] & 0x7F)));

                response.DtCommService = DateTime.Now;

                response.MinuteAlarm = data[9];
                response.HourAlarm = data[10];
                response.DayAlarm = data[11];

                response.ValidDtDevice = true;
            }
            catch (Exception ex)
            {
                // On any failure, such as a BCD month out of range, ValidDtDevice stays false and
                // this call does not assign the alarm fields, while LowVoltageDetect has already
                // been set.
                response.ErrMsgForInvalidDtDevice = ex.Message;
            }
        }
    }
}
