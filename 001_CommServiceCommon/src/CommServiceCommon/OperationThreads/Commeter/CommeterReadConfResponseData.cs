using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.Commeter
{
    /// <summary>
    /// Reprezentuje Response Data pro read conf operation.
    /// </summary>
    [DataContract]
    public class CommeterReadConfResponseData : CommeterResponseData, IReadConfResponseData
    {
        public CommeterReadConfResponseData()
        {
            // ConfData is preallocated to 256 bytes and has a private setter. Outside code can
            // fill the array in place but cannot replace it.
            this.ConfData = new byte[256];
        }

        /// <summary>
        /// Data z rozsahu pameti pro ulozeni konfigurace.
        /// </summary>
        [DataMember]
        public byte[] ConfData { get; private set; }

        /// <summary>
        /// Verze firmwaru.
        /// </summary>
        [DataMember]
        public byte FwVer { get; set; }

        [DataMember]
        public CommeterReadRTCResponseData RTCResponseData { get; set; }

        /// <summary>
        /// Returns RTCResponseData as is, so it is null whenever that property is null.
        /// </summary>
        public IRtcBasic RtcBasic
        {
            get { return this.RTCResponseData; }
        }

        /// <summary>
        /// Wraps the single firmware byte in a new one-element array on each call, e.g. FwVer 5
        /// gives { 5 }.
        /// </summary>
        public byte[] FwVerArr
        {
            get { return new byte[] { this.FwVer }; }
        }

        /// <summary>
        /// Always null for this device type.
        /// </summary>
        public byte[] DeviceInfoData
        {
            get { return null; }
        }
    }
}
