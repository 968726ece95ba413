/*
 * Serializable request for a WebSensor2 RTC write, holding the device time and the communication
 * service's time that IWriteRtcBasic requires.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.WebSensor2
{
    [DataContract]
    public class WebSensor2WriteToRtcRequestData : WebSensor2RequestData, IWriteRtcBasic
    {
        #region IWriteRtcBasic

        [DataMember]
        public DateTime DtDevice { get; set; }

        [DataMember]
        public DateTime DtCommService { get; set; }

        #endregion IWriteRtcBasic
    }
}
