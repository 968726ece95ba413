/*
 * Serializable request that tells a logger which control action to perform, chosen by the Action
 * enum value.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerControlDeviceRequestData : ULoggerRequestData
    {
        #region Properties

        [DataMember]
        public ULoggerControlDeviceEnum Action { get; set; }

        #endregion Properties
    }
}
