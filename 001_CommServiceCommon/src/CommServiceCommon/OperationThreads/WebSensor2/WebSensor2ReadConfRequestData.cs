/*
 * Options for a configuration read: the section mask, and whether the RTC and the info for all
 * channels are also read. RTC reading is on by default.
 */
using Melvitia.CommunicationLibraryCommon.Protocols.BeltevoProtocols.WebSensor2Protocol;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.WebSensor2
{
    [DataContract]
    public class WebSensor2ReadConfRequestData : WebSensor2RequestData
    {
        [DataMember]
        public WebS2ConfSection SectionsMask { get; set; } = (WebS2ConfSection)0x1FE;

        [DataMember]
        public bool ReadFromRtcRequested { get; set; } = true;

        [DataMember]
        public bool ReadAllChannelsInfoRequested { get; set; }
    }
}
