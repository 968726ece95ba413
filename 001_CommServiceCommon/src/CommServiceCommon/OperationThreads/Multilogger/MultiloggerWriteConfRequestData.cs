/*
 * Configuration write request holding a 65536-byte configuration image, a 256-bit page mask, and
 * flags to read or delete measured data and to set the RTC. It can follow an earlier operation in
 * a chain, linked by AncestorTicket and the ancestor's response; that response is not serialized.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    /// <summary>
    /// 8.4.12      Write configuration into a device - 0x7d
    /// </summary>
    [DataContract]
    public class MultiloggerWriteConfRequestData : MultiloggerRequestData, IOpChainSuccessorRequestData
    {
        [DataMember]
        public bool ReadMeasuredDataRequested { get; set; }

        [DataMember]
        public bool DeleteMeasuredDataRequested { get; set; }

        [DataMember]
        public byte[] ConfData { get; set; }

        [DataMember]
        public BitArray PagesMask { get; set; }

        [DataMember]
        public bool WriteToRTCRequested { get; set; }

        [DataMember]
        public MultiloggerWriteToRtcRequestData WriteToRtcData { get; set; }

        // Ticket of ancestor in operation chain.
        [DataMember]
        public uint AncestorTicket { get; set; }

        /// <summary>
        /// OpChain: Response of ancestor command MultiloggerReadConfRequestData.
        /// </summary>
        public IOpChainAncestorResponseData AncestorResponseData { get; set; }

        /// <summary>
        /// Besides the sizes, an RTC write needs WriteToRtcData and is only allowed together with
        /// deleting measured data. The checks run in order and stop at the first failure.
        /// </summary>
        public override void Verify()
        {
            base.Verify();

            if (ConfData == null || ConfData.Length != 65536)
                throw new ArgumentOutOfRangeException("Invalid length of FlashData.");

            if (PagesMask == null || PagesMask.Length != 256)
                throw new ArgumentOutOfRangeException("Invalid length of PagesMask");

            if (WriteToRTCRequested && WriteToRtcData == null)
                throw new ArgumentException("Flag WriteToRtc enabled, but WriteToRtcData is null.");

            if (WriteToRTCRequested && !DeleteMeasuredDataRequested)
                throw new InvalidOperationException("It is forbidden to set new time in device without deleting data memory.");
        }
    }
}
