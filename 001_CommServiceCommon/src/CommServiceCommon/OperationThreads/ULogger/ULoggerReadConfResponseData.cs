/*
 * Holds a logger's configuration image with its configuration number and four-byte firmware
 * version, each size-checked in the constructor. Device info data and the RTC response are
 * attached later, through JoinDeviceInfoData and the settable ReadFromRtcResponseData, and stay
 * null until then. RtcBasic exposes that RTC response as IRtcBasic.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerReadConfResponseData : ULoggerResponseData, IReadConfResponseData
    {
        #region Properties

        [DataMember]
        public byte NConf { get; private set; }

        /// <summary>
        /// Private field serialized directly, since FwVerArr has no setter.
        /// </summary>
        [DataMember]
        byte[] fwVerArr;

        [DataMember]
        public byte[] ConfData { get; private set; }

        [DataMember]
        public ULoggerReadFromRtcResponseData ReadFromRtcResponseData { get; set; }

        public IRtcBasic RtcBasic { get { return ReadFromRtcResponseData; } }

        [DataMember]
        public byte[] DeviceInfoData { get; private set; }

        public byte[] FwVerArr
        { get { return fwVerArr; } }

        #endregion Properties

        #region Ctor

        public ULoggerReadConfResponseData(byte nConf, byte[] data, byte[] fwVerArr)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            // The image must be exactly 66048 bytes.
            if (data.Length != 66048)
            {
                throw new ArgumentOutOfRangeException("data");
            }
            if (fwVerArr == null)
            {
                throw new ArgumentNullException("fwVerArr");
            }
            if (fwVerArr.Length != 4)
            {
                throw new ArgumentOutOfRangeException("fwVerArr");
            }

            // The arrays are kept by reference, not copied.
            ConfData = data;
            NConf = nConf;
            this.fwVerArr = fwVerArr;
        }

        #endregion Ctor

        /// <summary>
        /// Accepts only a 512-byte block; a later call replaces the earlier one.
        /// </summary>
        public void JoinDeviceInfoData(byte[] deviceInfoData)
        {
            if (deviceInfoData == null)
            {
                throw new ArgumentNullException("deviceInfoData");
            }
            if (deviceInfoData.Length != 512)
            {
                throw new ArgumentOutOfRangeException("deviceInfoData");
            }

            DeviceInfoData = deviceInfoData;
        }
    }
}
