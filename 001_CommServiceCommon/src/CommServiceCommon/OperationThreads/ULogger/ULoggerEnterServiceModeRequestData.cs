/*
 * Serializable request asking a logger to enter service mode, with the mode given by the Mode enum
 * value.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerEnterServiceModeRequestData : ULoggerRequestData
    {
        #region Properties

        [DataMember]
        public ULoggerEnterServiceModeEnum Mode { get; set; }

        #endregion Properties
    }
}
