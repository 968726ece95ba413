/*
 * Describes a ULogger configuration write. It also carries flags for reading or deleting measured
 * data, a memory section mask and an optional clock write. It links to an earlier operation
 * through AncestorTicket and AncestorResponseData. Verify enforces the payload size and the rules
 * for writing the clock.
 */
using System;
using System.Runtime.Serialization;

using Melvitia.CommunicationLibraryCommon.Protocols.OndraProtocols;

using Melvitia.CommunicationLibraryCommon.Protocols.OndraProtocols.ULoggerProtocol;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    /// <summary>
    /// Implements IOpChainSuccessorRequestData, so it can follow an earlier operation whose ticket
    /// it stores.
    /// </summary>
    [DataContract]
    public class ULoggerWriteConfRequestData : ULoggerRequestData, IOpChainSuccessorRequestData
    {
        [DataMember]
        public bool ReadMeasuredDataRequested { get; set; }

        [DataMember]
        public bool DeleteMeasuredDataRequested { get; set; }

        [DataMember]
        public byte[] ConfData { get; set; }

        [DataMember]
        public MemSectionsEnum SectionsMask { get; set; }

        /// <summary>
        /// Flag indicates request for write RealTimeClock.
        /// </summary>
        [DataMember]
        public bool WriteToRTCRequested { get; set; }

        /// <summary>
        /// Parameter is mandatory if Flag WriteToRTCRequested is set.
        /// It contains DateTimes for writing RTC.
        /// </summary>
        [DataMember]
        public ULoggerWriteToRtcRequestData WriteToRtcData { get; set; }

        [DataMember]
        public uint AncestorTicket { get; set; }

        /// <summary>
        /// Not marked DataMember, so it is not serialized.
        /// </summary>
        public IOpChainAncestorResponseData AncestorResponseData { get; set; }

        public override void Verify()
        {
            base.Verify();

            // ConfData must be exactly 0x10200 (66048) bytes; null fails the same way.
            if (ConfData == null || ConfData.Length != 0x10200)
                throw new ArgumentOutOfRangeException("Invalid length of ConfData.");

            // A clock write needs its time data.
            if (WriteToRTCRequested && WriteToRtcData == null)
                throw new ArgumentException("Flag WriteToRtc enabled, but WriteToRtcData is null.");

            // A clock write is rejected unless deleting measured data is also requested.
            if (WriteToRTCRequested && !DeleteMeasuredDataRequested)
                throw new InvalidOperationException("It is forbidden to set new time in device without deleting data memory.");
        }
    }
}
