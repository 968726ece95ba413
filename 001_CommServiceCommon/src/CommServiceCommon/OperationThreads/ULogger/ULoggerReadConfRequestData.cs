/*
 * Serializable request selecting what a configuration read covers. By default it covers all memory
 * sections (mstTotal), the RTC and the device info data.
 */
using Melvitia.CommunicationLibraryCommon.Protocols.OndraProtocols.ULoggerProtocol;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerReadConfRequestData : ULoggerRequestData
    {
        #region Properties

        [DataMember]
        public MemSectionsEnum SectionsMask { get; set; } = MemSectionsEnum.mstTotal;

        [DataMember]
        public bool ReadFromRtcRequested { get; set; } = true;

        [DataMember]
        public bool ReadDeviceInfoData { get; set; } = true;

        #endregion Properties
    }
}
