using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.Commeter
{
    /// <summary>
    /// Reprezentuje Response Data pro write conf operation.
    /// </summary>
    [DataContract]
    public class CommeterWriteConfResponseData : CommeterResponseData
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="readDataMemoryResponseData"></param>
        public CommeterWriteConfResponseData(CommeterReadDataMemoryResponseData readDataMemoryResponseData)
        {
            // The argument is stored as given, and null is accepted.
            this.ReadDataMemoryResponseData = readDataMemoryResponseData;
        }

        /// <summary>
        /// The setter is private, so outside code can set this only through the constructor.
        /// </summary>
        [DataMember]
        public CommeterReadDataMemoryResponseData ReadDataMemoryResponseData { get; private set; }
    }
}
