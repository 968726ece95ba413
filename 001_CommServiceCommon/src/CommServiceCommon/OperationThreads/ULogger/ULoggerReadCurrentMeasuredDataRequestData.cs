/*
 * Serializable request for current measured data, where BasicVariantRequested asks for the basic
 * variant only.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerReadCurrentMeasuredDataRequestData : ULoggerRequestData
    {
        #region Properties

        [DataMember]
        public bool BasicVariantRequested { get; set; }

        #endregion Properties
    }
}
