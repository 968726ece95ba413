/*
 * Holds an RSLogger configuration read: a 512-byte configuration buffer, a 16-bit firmware version
 * and the RTC reply. DeviceInfoData and FwVerArr are computed from these on every read, and
 * RtcBasic exposes the RTC reply through IRtcBasic.
 */
namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class RSLoggerReadConfResponseData : RSLoggerResponseData, IReadConfResponseData
    {
        public RSLoggerReadConfResponseData()
        {
            this.ConfData = new byte[512];
        }

        [DataMember]
        public byte[] ConfData
        {
            get;
            private set;
        }

        public byte[] DeviceInfoData
        {
            get
            {
                return SetDevInfoBlock(RTCResponseData);
            }
        }

        [DataMember]
        public ushort FwVer
        {
            get;
            set;
        }

        [DataMember]
        public RSLoggerReadRTCResponseData RTCResponseData
        {
            get;
            set;
        }

        public IRtcBasic RtcBasic
        { 
            get
            {
                return RTCResponseData;
            }
        }

        public byte[] FwVerArr
        {
            get
            {
                // High byte first: FwVer 0x0123 gives {0x01, 0x23}.
                return new byte[] { (byte)(FwVer >> 8), (byte)FwVer };
            }
        }

        private static byte[] SetDevInfoBlock(RSLoggerReadRTCResponseData aRTCResponseData)
        {
            // With no RTC reply, or with ValidDtDevice false, the block is empty rather than null.
            if (aRTCResponseData != null && aRTCResponseData.ValidDtDevice)
            {
                // The 32-byte block holds the device time at bytes 0-7 and the service time at
                // 8-15, as DateTime.ToBinary values in BitConverter's machine byte order. Bytes
                // 16-18 hold the minute, hour and day alarm; the rest stay zero.
                byte[] arr = new byte[32];

                Array.Copy(BitConverter.GetBytes(aRTCResponseData.DtDevice.ToBinary()), 0, arr, 0, 8);
                Array.Copy(BitConverter.GetBytes(aRTCResponseData.DtCommService.ToBinary()), 0, arr, 8, 8);
                arr[16] = aRTCResponseData.MinuteAlarm;
                arr[17] = aRTCResponseData.HourAlarm;
                arr[18] = aRTCResponseData.DayAlarm;

                return arr;
            }

            return new byte[0];
        }
    }
}
