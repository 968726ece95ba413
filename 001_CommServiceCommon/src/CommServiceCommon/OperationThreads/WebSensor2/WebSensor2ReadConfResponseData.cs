/*
 * Holds the result of a configuration read: a 7936-byte configuration block, the NConf byte and a
 * 4-byte firmware version array, all fixed at construction. The optional RTC reading and
 * per-channel info replies are attached afterwards through public setters. RtcBasic exposes the
 * RTC reply through the IRtcBasic interface and is null until ReadFromRtcResponseData is assigned.
 */
using Melvitia.CommunicationLibraryCommon.Protocols.BeltevoProtocols;
using Melvitia.CommunicationLibraryCommon.Protocols.BeltevoProtocols.WebSensor2Protocol;
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.WebSensor2
{
    [DataContract]
    public class WebSensor2ReadConfResponseData : WebSensor2ResponseData, IReadConfResponseData
    {
        public WebSensor2ReadConfResponseData(byte nConf, byte[] data, byte[] fwVerArr)
        {
            // Null and wrong length are reported the same way, as ArgumentException rather than
            // ArgumentNullException.
            if (data == null || data.Length != 7936)
            {
                throw new ArgumentException("Invalid data.", nameof(data));
            }

            if (fwVerArr == null || fwVerArr.Length != 4)
            {
                throw new ArgumentException("Invalid fwVerArr.", nameof(fwVerArr));
            }

            ConfData = data;
            NConf = nConf;
            FwVerArr = fwVerArr;
        }

        [DataMember]
        public byte[] ConfData
        {
            get;
            private set;
        }

        [DataMember]
        public byte NConf
        {
            get;
            private set;
        }

        [DataMember]
        public byte[] FwVerArr
        {
            get;
            private set;
        }

        [DataMember]
        public WebSensor2ReadFromRtcResponseData ReadFromRtcResponseData
        {
            get;
            set;
        }

        public IRtcBasic RtcBasic => ReadFromRtcResponseData;

        [DataMember]
        public WebSensor2ReadChannelInfoResponseData[] AllChannelsInfoData
        {
            get;
            set;
        }

        [DataMember]
        public byte[] DeviceInfoData
        {
            get;
            private set;
        }
    }
}
