/*
 * Response for a data-memory read: the raw measured bytes, the configuration read that goes with
 * them, and two status-word bytes. ReadConfDataRSLogger casts the configuration to the RSLogger
 * type, returns null for other implementations, and is not serialized.
 */
namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    using System.Runtime.Serialization;
    using Melvitia.CommService.Common.Common;

    [DataContract]
    public class RSLoggerReadDataMemoryResponseData : RSLoggerResponseData, IRecordsResponseData
    {
        [DataMember]
        public byte[] Data { get; set; }

        [DataMember]
        public IReadConfResponseData ReadConfData { get; set; }

        [IgnoreDataMember]
        public RSLoggerReadConfResponseData ReadConfDataRSLogger => this.ReadConfData as RSLoggerReadConfResponseData;

        [DataMember]
        public byte StatusWordHi { get; set; }

        [DataMember]
        public byte StatusWordLo { get; set; }
    }
}
