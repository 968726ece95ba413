/*
 * Carries two serialized timestamps, DtDevice and DtCommService, for a ULogger clock write, with
 * no validation of its own.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerWriteToRtcRequestData : ULoggerRequestData, IWriteRtcBasic
    {
        [DataMember]
        public System.DateTime DtDevice { get; set; }

        [DataMember]
        public System.DateTime DtCommService { get; set; }
    }
}
