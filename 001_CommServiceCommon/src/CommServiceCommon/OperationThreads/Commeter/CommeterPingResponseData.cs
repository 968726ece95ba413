using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.Commeter
{
    /// <summary>
    /// Odpověď z CS na ping.
    /// </summary>
    [DataContract]
    public class CommeterPingResponseData : CommeterResponseData, IPingResponseData
    {
        /// <summary>
        /// Sériové číslo zařízení.
        /// </summary>
        [DataMember]
        public int SerialNumber { get; set; }

        /// <summary>
        /// Popisné informace o zařízení.
        /// </summary>
        [DataMember]
        public string DeviceDescription { get; set; }

        [DataMember]
        public ushort Kind { get; set; }

        /// <summary>
        /// The status word is carried as two separate bytes, high and low.
        /// </summary>
        [DataMember]
        public byte StatusWordHi { get; set; }

        [DataMember]
        public byte StatusWordLo { get; set; }
    }
}
