/*
 * Serializable response that pairs a configuration number with the read-configuration response and
 * is marked as an ancestor response for an operation chain.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerKeepEditConfFromPcModeResponseData : ULoggerResponseData, IOpChainAncestorResponseData
    {
        #region Properties

        [DataMember]
        public byte NConf { get; set; }

        [DataMember]
        public ULoggerReadConfResponseData readConfResponseData { get; set; }

        #endregion Properties
    }
}
