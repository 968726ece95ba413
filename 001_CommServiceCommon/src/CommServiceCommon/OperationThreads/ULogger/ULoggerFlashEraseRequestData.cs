/*
 * Serializable request to erase logger flash, with the part to erase chosen by the Switch enum
 * value.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerFlashEraseRequestData : ULoggerRequestData
    {
        #region Properties

        [DataMember]
        public ULoggerFlashErasePartEnum Switch { get; set; }

        #endregion Properties
    }
}
