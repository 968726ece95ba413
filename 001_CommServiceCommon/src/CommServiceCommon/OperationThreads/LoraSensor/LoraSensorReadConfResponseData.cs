/*
 * Holds a LoraSensor configuration read. The constructor checks and stores a 512-byte
 * configuration block, a configuration number and a four-byte firmware version. A 256-byte device
 * info block can be attached later through JoinDeviceInfoData. RtcBasic is null for this device.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.LoraSensor
{
    /// <summary>
    /// Reprezentuje Response Data pro op typu ReadConfOp
    /// request:
    ///   OpReadConfRequestData
    /// resultcode:
    ///   Ok,
    ///   WriteError,
    ///   ReadError,
    ///   Error
    /// timeout:
    /// 2sec
    /// cancel:
    /// ok
    /// </summary>
    [DataContract]
    public class LoraSensorReadConfResponseData : LoraSensorResponseData, IReadConfResponseData
    {
        /// <summary>
        /// The arrays are stored by reference, not copied, so later changes the caller makes to
        /// them show through this object.
        /// </summary>
        public LoraSensorReadConfResponseData(byte nConf, byte[] data, byte[] fwVerArr)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            if (data.Length != 512)
            {
                throw new ArgumentOutOfRangeException(nameof(data));
            }
            if (fwVerArr == null)
            {
                throw new ArgumentNullException(nameof(fwVerArr));
            }
            if (fwVerArr.Length != 4)
            {
                throw new ArgumentOutOfRangeException(nameof(fwVerArr));
            }

            ConfData = data;
            NConf = nConf;
            this.fwVerArr = fwVerArr;
        }

        /// <summary>
        /// Gets current configurion id number.
        /// </summary>
        [DataMember]
        public byte NConf { get; private set; }

        [DataMember]
        public byte[] ConfData { get; private set; }

        /// <summary>
        /// Returns always null 
        /// </summary>
        public IRtcBasic RtcBasic => null;

        /// <summary>
        /// The private field is marked as a data member so the firmware version is serialized,
        /// while FwVerArr stays read-only.
        /// </summary>
        [DataMember]
        private byte[] fwVerArr;

        public byte[] FwVerArr => fwVerArr;

        /// <summary>
        /// This stays null until JoinDeviceInfoData succeeds.
        /// </summary>
        [DataMember]
        public byte[] DeviceInfoData { get; private set; }

        /// <summary>
        /// Null input or input that is not 256 bytes is rejected before any earlier value is
        /// replaced.
        /// </summary>
        public void JoinDeviceInfoData(byte[] deviceInfoData)
        {
            if (deviceInfoData == null)
            {
                throw new ArgumentNullException(nameof(deviceInfoData));
            }
            if (deviceInfoData.Length != 256)
            {
                throw new ArgumentOutOfRangeException(nameof(deviceInfoData));
            }

            this.DeviceInfoData = deviceInfoData;
        }
    }
}
