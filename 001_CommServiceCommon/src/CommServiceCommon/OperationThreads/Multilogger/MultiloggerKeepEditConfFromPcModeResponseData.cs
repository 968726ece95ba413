/*
 * Data-contract response that carries a configuration number and the nested configuration-read
 * response. It also implements IOpChainAncestorResponseData, so it can be typed as the ancestor
 * response in an operation chain.
 */
using Melvitia.CommService.Common.OperationThreads;
using Melvitia.CommService.Common.OperationThreads.Multilogger;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    [DataContract]
    public class MultiloggerKeepEditConfFromPcModeResponseData : MultiloggerResponseData, IOpChainAncestorResponseData
    {
        /// <summary>
        /// Number of configuration. Multilogger supports multiple configurations stored in his
        /// memory. 
        /// </summary>
        [DataMember]
        public byte NConf
        {
            get;
            set;
        }

        [DataMember]
        public MultiloggerReadConfResponseData readConfResponseData
        {
            get;
            set;
        }
    }
}
