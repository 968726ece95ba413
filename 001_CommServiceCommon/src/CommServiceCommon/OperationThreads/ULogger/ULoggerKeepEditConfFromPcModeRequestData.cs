/*
 * Serializable request that pairs a configuration number with an embedded read-configuration
 * request. Verify runs the base checks, then requires that inner request and runs its own Verify.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerKeepEditConfFromPcModeRequestData : ULoggerRequestData
    {
        #region Properties

        [DataMember]
        public byte NConf { get; set; }

        [DataMember]
        public bool ReadConfNoMatterNConfEquals { get; set; }

        [DataMember]
        public ULoggerReadConfRequestData readConfRequestData { get; set; }

        #endregion Properties

        public override void Verify()
        {
            base.Verify();

            // A null inner request throws here, before its own checks could run.
            if (readConfRequestData == null)
            {
                throw new ArgumentNullException("readConfRequestData");
            }

            readConfRequestData.Verify();
        }
    }
}
