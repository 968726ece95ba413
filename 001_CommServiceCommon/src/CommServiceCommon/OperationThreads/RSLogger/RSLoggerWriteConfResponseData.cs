/*
 * Reply to an RSLogger configuration write that wraps a data-memory read response. The constructor
 * sets it, and the private setter lets no outside code replace it.
 */
namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    using System.Runtime.Serialization;

    [DataContract]
    public class RSLoggerWriteConfResponseData : RSLoggerResponseData
    {
        [DataMember]
        public RSLoggerReadDataMemoryResponseData ReadDataMemoryResponseData
        {
            get;
            private set;
        }

        public RSLoggerWriteConfResponseData(RSLoggerReadDataMemoryResponseData readDataMemoryResponseData)
        {
            this.ReadDataMemoryResponseData = readDataMemoryResponseData;
        }
    }
}
