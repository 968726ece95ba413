/*
 * Holds the data contracts for reading an SGX sensor configuration. The request asks for device
 * info by default. The response checks and stores a 512-byte configuration block, the
 * configuration revision and a 4-byte firmware version. Device info is attached in a separate
 * later step and stays null until then.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.SgxSensor
{
    [DataContract]
    public class SgxSensorReadConfRequestData : SgxSensorRequestData
    {
        [DataMember]
        public bool ReadDeviceInfoData { get; set; } = true;
    }

    [DataContract]
    public class SgxSensorReadConfResponseData : SgxSensorResponseData, IReadConfResponseData
    {
        /// <summary>
        /// Private field marked DataMember so the firmware version is serialized even though its
        /// property has no setter.
        /// </summary>
        [DataMember]
        byte[] fwVerArr;

        public SgxSensorReadConfResponseData(byte nConf, byte[] data, byte[] fwVerArr)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            if (data.Length != 512)
                throw new ArgumentOutOfRangeException("data");
            if (fwVerArr == null)
                throw new ArgumentNullException("fwVerArr");
            if (fwVerArr.Length != 4)
                throw new ArgumentOutOfRangeException("fwVerArr");
            // The arrays are stored by reference, not copied.
            this.ConfData = data;
            this.NConf = nConf;
            this.fwVerArr = fwVerArr;
        }

        [DataMember]
        public byte NConf { get; private set; }

        [DataMember]
        public byte[] ConfData { get; private set; }

        public IRtcBasic RtcBasic
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public byte[] FwVerArr
        {
            get  { return this.fwVerArr; }
        }

        [DataMember]
        public byte[] DeviceInfoData { get; private set; }

        /// <summary>
        /// Must be called after construction to attach exactly 256 bytes of device info; a null or
        /// wrong length throws and keeps the previous value.
        /// </summary>
        public void JoinDeviceInfoData(byte[] deviceInfoData)
        {
            if (deviceInfoData == null)
                throw new ArgumentNullException("deviceInfoData");
            if (deviceInfoData.Length != 256)
                throw new ArgumentOutOfRangeException("deviceInfoData");

            DeviceInfoData = deviceInfoData;
        }
    }
}
