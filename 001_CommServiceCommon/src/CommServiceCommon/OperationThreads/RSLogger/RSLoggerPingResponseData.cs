/*
 * Serializable ping reply from an RSLogger: serial number, description, kind, and a status word
 * split into high and low bytes.
 */
namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    using System.Runtime.Serialization;

    [DataContract]
    public class RSLoggerPingResponseData : RSLoggerResponseData, IPingResponseData
    {
        [DataMember]
        public int SerialNumber { get; set; }

        [DataMember]
        public string DeviceDescription { get; set; }

        [DataMember]
        public ushort Kind { get; set; }

        /// <summary>
        /// High and low bytes of one status word are kept as separate members.
        /// </summary>
        [DataMember]
        public byte StatusWordHi { get; set; }

        [DataMember]
        public byte StatusWordLo { get; set; }
    }
}
