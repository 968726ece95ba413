/*
 * Holds a configuration read: a 65536-byte configuration image and a 4-byte firmware version, set
 * at construction. A 512-byte device-info block and an RTC read can be attached afterwards.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    [DataContract]
    public class MultiloggerReadConfResponseData : MultiloggerResponseData, IReadConfResponseData
    {
        /// <summary>
        /// This private field is the serialized copy, because FwVerArr is a read-only expression
        /// property.
        /// </summary>
        [DataMember]
        private byte[] fwVerArr;
        public MultiloggerReadConfResponseData(byte[] data, byte[] fwVerArr)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));
            if (data.Length != 65536)
                throw new ArgumentOutOfRangeException(nameof(data));

            if (fwVerArr == null)
                throw new ArgumentNullException(nameof(fwVerArr));
            if (fwVerArr.Length != 4)
                throw new ArgumentOutOfRangeException(nameof(fwVerArr));

            ConfData = data;
            this.fwVerArr = fwVerArr;
        }

        [DataMember]
        public byte[] ConfData { get; private set; }

        [DataMember]
        public MultiloggerReadFromRtcResponseData ReadFromRtcRespData { get; set; }

        /// <summary>
        /// Exposes the attached RTC read through IRtcBasic; it is null until ReadFromRtcRespData is
        /// set.
        /// </summary>
        public IRtcBasic RtcBasic => ReadFromRtcRespData;

        [DataMember]
        public byte[] DeviceInfoData { get; private set; }

        public byte[] FwVerArr => fwVerArr;

        // The auxiliary function to join DeviceInfoData with Conf class (from PodKit).
        public void JoinDeviceInfoData(byte[] deviceInfoData)
        {
            if (deviceInfoData == null)
                throw new ArgumentNullException(nameof(deviceInfoData));
            if (deviceInfoData.Length != 512)
                throw new ArgumentOutOfRangeException(nameof(deviceInfoData));
            DeviceInfoData = deviceInfoData;
        }
    }
}
