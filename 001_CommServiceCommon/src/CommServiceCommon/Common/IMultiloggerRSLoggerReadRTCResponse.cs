/*
 * Describes a settable read-RTC response: the raw bytes in data, device and service timestamps, a
 * device-time validity flag with its message, a low-voltage flag and three alarm bytes.
 */
using System;

namespace Melvitia.CommService.Common.Common
{
    public interface IMultiloggerRSLoggerReadRTCResponse
    {
        #region C Fields

        byte[] data { get; set; }
        bool ValidDtDevice { get; set; }
        string ErrMsgForInvalidDtDevice { get; set; }
        bool LowVoltageDetect { get; set; }
        DateTime DtDevice { get; set; }
        DateTime DtCommService { get; set; }
        byte MinuteAlarm { get; set; }
        byte HourAlarm { get; set; }
        byte DayAlarm { get; set; }

        #endregion                
    }
}
