using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    /// <summary>
    /// Contains just ULoggerReadDataMemoryResponseData. This class is used for the reason 
    /// that ULoggerReadDataMemoryResponseData is read after write.
    /// </summary>
    [DataContract]
    public class ULoggerWriteConfResponseData : ULoggerResponseData
    {
        [DataMember]
        public ULoggerReadDataMemoryResponseData ReadDataMemoryResponseData { get; private set; }

        public ULoggerWriteConfResponseData(ULoggerReadDataMemoryResponseData readDataMemoryResponseData)
        {
            this.ReadDataMemoryResponseData = readDataMemoryResponseData;
        }
    }
}
