/*
 * Serializable request for an autodetect ping, carrying the OrderAndLimitList of device types for
 * the probe.
 */
using Melvitia.Types;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.UnknownDevice
{
    [DataContract]
    public class AutodetectPingRequestData : OpRequestData
    {
        #region Properties

        [DataMember]
        public List<DevType> OrderAndLimitList { get; set; }

        #endregion Properties
    }
}
