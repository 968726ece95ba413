/*
 * Request data for reading one channel's information. Verify runs the base checks first and then
 * throws ArgumentOutOfRangeException for any ChannelIdx of 8 or more, so valid indexes are the
 * zero-based 0..7.
 */
using Melvitia.CommunicationLibraryCommon.Protocols.BeltevoProtocols.WebSensor2Protocol;
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.WebSensor2
{
    [DataContract]
    public class WebSensor2ReadChannelInfoRequestData : WebSensor2RequestData
    {
        [DataMember]
        public byte ChannelIdx { get; set; }

        public override void Verify()
        {
            base.Verify();
            if (ChannelIdx >= 8)
            {
                throw new ArgumentOutOfRangeException(nameof(ChannelIdx));
            }
        }
    }
}
