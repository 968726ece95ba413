/*
 * Request to write an RSLogger real-time clock. WhatToWrite selects the content, alongside the
 * device and service times and a start delay given as day of month, hour and minute. Verify runs
 * the base checks and then bounds each delay part; ToString lists all fields under the base
 * description.
 */
namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    using System;
    using System.Runtime.Serialization;
    using System.Text;

    [DataContract]
    public class RSLoggerWriteRTCRequestData : RSLoggerRequestData, IWriteRtcBasic
    {
        [DataMember]
        public RSLoggerWriteRTCWhatToWriteEnum WhatToWrite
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
        public byte StartDelayDayOfMonth
        {
            get;
            set;
        }

        [DataMember]
        public byte StartDelayHour
        {
            get;
            set;
        }

        [DataMember]
        public byte StartDelayMinute
        {
            get;
            set;
        }

        public override void Verify()
        {
            base.Verify();

            // The fields are unsigned bytes, so only upper bounds are checked: day 0 passes, and
            // day 31 with hour 23 and minute 59 is the largest delay accepted.
            if (StartDelayDayOfMonth > 31)
            {
                throw new System.ArgumentOutOfRangeException("StartDelayDayOfMonth");
            }
            if (StartDelayHour > 23)
            {
                throw new System.ArgumentOutOfRangeException("StartDelayHour");
            }
            if (StartDelayMinute > 59)
            {
                throw new System.ArgumentOutOfRangeException("StartDelayMinute");
            }
        }

        public override string ToString()
        {
            // The base text comes first; the delay parts print as two hex digits, so hour 23 shows
            // as 0x17.
            return new StringBuilder(base.ToString())
                .AppendLine("class RSLoggerWriteRTCRequestData:")
                .Append("WhatToWrite = ")
                .AppendLine(WhatToWrite.ToString())
                .Append("DtDevice = ")
                .AppendLine(DtDevice.ToString())
                .Append("DtCommService")
                .AppendLine(DtCommService.ToString())
                .AppendLine(string.Format("StartDelayDayOfMonth = 0x{0:x2}", StartDelayDayOfMonth))
                .AppendLine(string.Format("StartDelayHour = 0x{0:x2}", StartDelayHour))
                .AppendLine(string.Format("StartDelayMinute = 0x{0:x2}", StartDelayMinute))
                .AppendLine()
                .ToString();
        }
    }
}
