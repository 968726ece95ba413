/*
 * Reply to an RTC read. The constructor sets no member itself; it hands the raw bytes and this
 * instance to ReadRTCResponseHelper.ReadFromRtcCreateResponseData. Only members marked DataMember
 * are serialized, so the raw data array does not survive serialization.
 */
using System;
using System.Runtime.Serialization;
using Melvitia.CommService.Common.Common;
using Melvitia.Utils.ConvertUtils;

namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    [DataContract]
    public class MultiloggerReadFromRtcResponseData : MultiloggerResponseData, IMultiloggerRSLoggerReadRTCResponse, IRtcBasic // 8.4.4. Query, Read from RTC - 0x59
    {
        //valid data if Status = 0
        public byte[] data { get; set; }

        [DataMember]
        public bool ValidDtDevice { get; set; }

        [DataMember]
        public string ErrMsgForInvalidDtDevice { get; set; }

        [DataMember]
        public bool LowVoltageDetect { get; set; }

        [DataMember]
        public DateTime DtDevice { get; set; }

        [DataMember]
        public DateTime DtCommService { get; set; }

        [DataMember]
        public byte MinuteAlarm { get; set; }

        [DataMember]
        public byte HourAlarm { get; set; }

        [DataMember]
        public byte DayAlarm { get; set; }

        public MultiloggerReadFromRtcResponseData(byte[] data)
        {
            ReadRTCResponseHelper.ReadFromRtcCreateResponseData(data, this);
        }
    }
}
