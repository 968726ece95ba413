/*
 * Serializable request to write a WebSensor2 configuration image as a successor step in an
 * operation chain, optionally with an RTC write. Verify demands an image of exactly 7936 bytes.
 * When the RTC flag is set, it also demands RTC data to go with it.
 */
using Melvitia.CommunicationLibraryCommon.Protocols.BeltevoProtocols.WebSensor2Protocol;
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.WebSensor2
{
    [DataContract]
    public class WebSensor2WriteConfRequestData : WebSensor2RequestData, IOpChainSuccessorRequestData
    {
        #region Properties

        [DataMember]
        public byte[] ConfData { get; set; }

        [DataMember]
        public bool WriteToRTCRequested { get; set; }

        [DataMember]
        public WebSensor2WriteToRtcRequestData WriteToRtcData { get; set; }

        /// <summary>
        /// By default four sections are written: Basic, MeasuredReg, OpGroups and MBusDrv.
        /// </summary>
        [DataMember]
        public WebS2ConfSection SectionsMask { get; set; } = WebS2ConfSection.Basic | WebS2ConfSection.MeasuredReg
            | WebS2ConfSection.OpGroups | WebS2ConfSection.MBusDrv;

        [DataMember]
        public uint AncestorTicket { get; set; }

        /// <summary>
        /// This is not a data member, so it does not travel with the serialized request; only
        /// AncestorTicket does.
        /// </summary>
        public IOpChainAncestorResponseData AncestorResponseData { get; set; }

        #endregion Properties

        public override void Verify()
        {
            base.Verify();

            // A null image fails this same length check and throws ArgumentOutOfRangeException
            // rather than ArgumentNullException.
            if (ConfData == null || ConfData.Length != 7936)
            {
                throw new ArgumentOutOfRangeException("Invalid length of ConfData.");
            }

            if (WriteToRTCRequested && WriteToRtcData == null)
            {
                throw new ArgumentException("Flag WriteToRtc enabled, but WriteToRtcData is null.");
            }
        }
    }
}
