/*
 * Request that wraps a nested configuration-read request together with a configuration number and
 * a flag. Verify requires the nested request and then calls its Verify, so the nested PagesMask
 * rules apply here too.
 */
namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class MultiloggerKeepEditConfFromPcModeRequestData : MultiloggerRequestData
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
        public bool ReadConfNoMatterNConfEquals
        {
            get;
            set;
        }

        [DataMember]
        public MultiloggerReadConfRequestData readConfRequestData
        {
            get;
            set;
        }

        public override void Verify()
        {
            base.Verify();
            // A missing nested request throws here, before its own Verify can be reached.
            if (readConfRequestData == null)
            {
                throw new ArgumentNullException("readConfRequestData");
            }

            readConfRequestData.Verify();
        }
    }
}
