/*
 * Holds an RSLogger real-time-clock reading: the device time, the service time, validity and
 * low-voltage flags, and minute, hour and day alarm bytes. One constructor fills it by handing raw
 * bytes to ReadRTCResponseHelper; the other builds it from two DateTime values.
 */
namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    using System;
    using System.Runtime.Serialization;
    using Melvitia.CommService.Common.Common;

    [DataContract]
    public class RSLoggerReadRTCResponseData : RSLoggerResponseData, IMultiloggerRSLoggerReadRTCResponse, IRtcBasic
    {
        /// <summary>
        /// Raw bytes the instance was built from; null when built from two DateTime values.
        /// </summary>
        [DataMember]
        public byte[] data
        {
            get;
            set;
        }

        [DataMember]
        public bool ValidDtDevice
        {
            get;
            set;
        }

        [DataMember]
        public string ErrMsgForInvalidDtDevice
        {
            get;
            set;
        }

        [DataMember]
        public bool LowVoltageDetect
        {
            get;
            set;
        }

        [DataMember]
        public DateTime DtDevice
        {
            get;
            set;
        }

        [DataMember]
        public DateTime DtCommService
        {
            get;
            set;
        }

        [DataMember]
        public byte MinuteAlarm
        {
            get;
            set;
        }

        [DataMember]
        public byte HourAlarm
        {
            get;
            set;
        }

        [DataMember]
        public byte DayAlarm
        {
            get;
            set;
        }

        /// <summary>
        /// ReadRTCResponseHelper decodes the raw bytes and sets the members; it receives this
        /// object to fill.
        /// </summary>
        public RSLoggerReadRTCResponseData(byte[] data)
        {
            ReadRTCResponseHelper.ReadFromRtcCreateResponseData(data, this);
        }

        /// <summary>
        /// Builds a response without raw bytes: the device time is marked valid, low voltage is
        /// cleared and all three alarm bytes are zero.
        /// </summary>
        public RSLoggerReadRTCResponseData(DateTime aDtDevice, DateTime aDtCommService)
        {
            DtDevice = aDtDevice;
            DtCommService = aDtCommService;
            ValidDtDevice = true;
            LowVoltageDetect = false;
            MinuteAlarm = 0;
            HourAlarm = 0;
            DayAlarm = 0;
            // No raw bytes back this instance, so code that reads data must allow for null.
            data = null;
        }
    }
}
