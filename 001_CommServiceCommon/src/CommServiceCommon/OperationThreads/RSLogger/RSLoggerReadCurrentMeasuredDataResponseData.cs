/*
 * Response for a current-measurement read on RSLogger: raw ADC bytes, per-channel raw min/max
 * bytes, and decoded minimum and maximum values as MSPFloat. The constructor seeds all three
 * dictionaries with Ch1 to Ch6 mapped to null, so a null entry marks a channel whose value is not
 * set.
 */
namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    using System.Runtime.Serialization;
    using Melvitia.Types;
    using System.Collections.Generic;

    [DataContract]
    public class RSLoggerReadCurrentMeasuredDataResponseData : RSLoggerResponseData, IReadCurrentMeasuredResponseData
    {
        public RSLoggerReadCurrentMeasuredDataResponseData()
        {
            // Indexer assignment adds each key, so every channel is present before any reader
            // looks it up. DataContractSerializer does not run this constructor, so a deserialized
            // instance holds only the entries that were serialized.
            this.MaxMinRawData = new Dictionary<RSLoggerChannelsEnum, byte[]>();
            this.MaxMinRawData[RSLoggerChannelsEnum.Ch1] = null;
            this.MaxMinRawData[RSLoggerChannelsEnum.Ch2] = null;
            this.MaxMinRawData[RSLoggerChannelsEnum.Ch3] = null;
            this.MaxMinRawData[RSLoggerChannelsEnum.Ch4] = null;
            this.MaxMinRawData[RSLoggerChannelsEnum.Ch5] = null;
            this.MaxMinRawData[RSLoggerChannelsEnum.Ch6] = null;

            this.Mins = new Dictionary<RSLoggerChannelsEnum, MSPFloat>();
            this.Mins[RSLoggerChannelsEnum.Ch1] = null;
            this.Mins[RSLoggerChannelsEnum.Ch2] = null;
            this.Mins[RSLoggerChannelsEnum.Ch3] = null;
            this.Mins[RSLoggerChannelsEnum.Ch4] = null;
            this.Mins[RSLoggerChannelsEnum.Ch5] = null;
            this.Mins[RSLoggerChannelsEnum.Ch6] = null;

            this.Maxs = new Dictionary<RSLoggerChannelsEnum, MSPFloat>();
            this.Maxs[RSLoggerChannelsEnum.Ch1] = null;
            this.Maxs[RSLoggerChannelsEnum.Ch2] = null;
            this.Maxs[RSLoggerChannelsEnum.Ch3] = null;
            this.Maxs[RSLoggerChannelsEnum.Ch4] = null;
            this.Maxs[RSLoggerChannelsEnum.Ch5] = null;
            this.Maxs[RSLoggerChannelsEnum.Ch6] = null;
        }

        /// <summary>
        /// Adc has no default and stays null until it is assigned.
        /// </summary>
        [DataMember]
        public byte[] Adc { get; set; }

        [DataMember]
        public Dictionary<RSLoggerChannelsEnum, byte[]> MaxMinRawData
        {
            get;
            private set;
        }

        [DataMember]
        public Dictionary<RSLoggerChannelsEnum, MSPFloat> Mins
        {
            get;
            private set;
        }

        [DataMember]
        public Dictionary<RSLoggerChannelsEnum, MSPFloat> Maxs
        {
            get;
            private set;
        }
    }
}
