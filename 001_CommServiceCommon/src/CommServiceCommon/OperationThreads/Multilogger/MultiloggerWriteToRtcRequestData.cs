/*
 * Request to set the device RTC, carrying the device time and the comm-service time; it adds no
 * checks of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    [DataContract]
    public class MultiloggerWriteToRtcRequestData : MultiloggerRequestData, IWriteRtcBasic // 8.4.3                 Write to an RTC - 0x88
    {
        [DataMember]
        public DateTime DtDevice { get; set; }

        [DataMember]
        public DateTime DtCommService { get; set; }

        public MultiloggerWriteToRtcRequestData() : base()
        {
        }
    }
}
