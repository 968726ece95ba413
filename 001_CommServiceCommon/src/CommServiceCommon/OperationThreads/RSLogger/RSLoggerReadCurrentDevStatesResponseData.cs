/*
 * Serializable reply with an RSLogger's current device states: a record pointer, the firmware
 * version and a nested ping response.
 */
namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    using System.Runtime.Serialization;

    [DataContract]
    public class RSLoggerReadCurrentDevStatesResponseData : RSLoggerResponseData
    {
        [DataMember]
        public ushort RecordPointer
        {
            get;
            set;
        }

        [DataMember]
        public ushort FwVer
        {
            get;
            set;
        }

        /// <summary>
        /// The nested ping data is serialized as part of this contract and stays null unless it is
        /// assigned.
        /// </summary>
        [DataMember]
        public RSLoggerPingResponseData PingResponseData
        {
            get;
            set;
        }
    }
}
