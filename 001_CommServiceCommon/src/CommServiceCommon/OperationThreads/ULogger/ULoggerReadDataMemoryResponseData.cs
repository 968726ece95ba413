/*
 * Bundles a ULogger data-memory read: the raw records, the configuration read with them, a RAM
 * block and an operating log. The constructor throws ArgumentNullException if any of the first
 * three is null, then stores all four references as given.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerReadDataMemoryResponseData : ULoggerResponseData, IRecordsResponseData
    {
        /// <summary>
        /// Raw data of measured data.
        /// The format is specified in ULogger Datalogger technical documentation.
        /// </summary>
        [DataMember]
        public byte[] Data { get; private set; }

        [DataMember]
        public IReadConfResponseData ReadConfData { get; private set; }

        /// <summary>
        /// Not serialized. The as-cast yields null if ReadConfData holds any IReadConfResponseData
        /// other than ULoggerReadConfResponseData.
        /// </summary>
        [IgnoreDataMember]
        public ULoggerReadConfResponseData ReadConfDataULogger { get { return ReadConfData as ULoggerReadConfResponseData; } }

        [DataMember]
        public byte[] RamUcData { get; private set; }

        /// <summary>
        /// Raw data of ULoggerOAPProtocol memory section log
        /// </summary>
        [DataMember]
        public byte[] OperatingLogData { get; private set; }

        public ULoggerReadDataMemoryResponseData(
            byte[] data,
            ULoggerReadConfResponseData readConfData,
            byte[] ramUcData,
            byte[] operatingLogData)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            if (readConfData == null)
                throw new ArgumentNullException("readConfData");

            if (ramUcData == null)
                throw new ArgumentNullException("ramUcData");

            this.Data = data;
            this.ReadConfData = readConfData;
            this.RamUcData = ramUcData;
            // OperatingLogData is the one argument with no null check, so it may be null.
            this.OperatingLogData = operatingLogData;
        }
    }
}
