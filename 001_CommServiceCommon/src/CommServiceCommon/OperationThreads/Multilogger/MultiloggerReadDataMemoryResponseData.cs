/*
 * Pairs the raw data-memory bytes with the configuration read they belong to. Both are required,
 * but the memory length is not checked.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    [DataContract]
    public class MultiloggerReadDataMemoryResponseData : MultiloggerResponseData, IRecordsResponseData // 8.4.18      Read data memory - 0x72
    {
        [DataMember]
        public byte[] Data { get; private set; }

        [DataMember]
        public IReadConfResponseData ReadConfData { get; private set; }

        /// <summary>
        /// Casts back to the multilogger type and gives null if ReadConfData is another
        /// implementation. It is excluded from serialization because ReadConfData already carries
        /// the same object.
        /// </summary>
        [IgnoreDataMember]
        public MultiloggerReadConfResponseData ReadConfDataMultilogger { get { return ReadConfData as MultiloggerReadConfResponseData; } }

        public MultiloggerReadDataMemoryResponseData(byte[] data, MultiloggerReadConfResponseData readConfData) : base()
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));
            if (readConfData == null)
                throw new ArgumentNullException(nameof(readConfData));

            Data = data;
            ReadConfData = readConfData;
        }
    }
}
