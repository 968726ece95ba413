using System.Runtime.Serialization;
using Melvitia.Configuration.Types.Commeter;

namespace Melvitia.CommService.Common.OperationThreads.Commeter
{
    /// <summary>
    /// Reprezentuje Response Data pro OperationReadCurrentDevStates operation.
    /// </summary>
    [DataContract]
    public class CommeterReadCurrentDevStatesResponseData : CommeterResponseData
    {
        /// <summary>
        /// Verze firmwaru.
        /// </summary>
        [DataMember]
        public byte FwVer { get; set; }

        /// <summary>
        /// Zda jsou prazdna vsechna data.
        /// </summary>
        [DataMember]
        public RecordTypeCommeterEnum RecordType { get; set; }
        
        /// <summary>
        /// Zaplnění paměti v procentech.
        /// </summary>
        [DataMember]
        public float MemOccupacy { get; set; }

        /// <summary>
        /// Počet naměřených vzorků.
        /// </summary>
        [DataMember]
        public int SampleCnt { get; set; }

        /// <summary>
        /// Ping odpoved pro naplneni lntDevinfo a lvDevID v DevInfoCommon.cs
        /// </summary>
        [DataMember]
        public CommeterPingResponseData PingResponseData { get; set; }
    }
}
