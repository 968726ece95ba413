/*
 * Parses the fixed 26-byte device-state reply into fields and keeps the raw bytes in data. Layout:
 * the serial number from offset 0, NConf at 4, SetupAct at 5, two-byte AState, Alarm1 and Alarm2
 * at 6, 8 and 10, memory occupancy at 12, TimeZone at 13, four-byte ATime and IntTemp at 14 and
 * 18, then Aux0, Aux1, BattProc and Reserve at 22 to 25. The multi-byte fields are copied out as
 * raw byte arrays, not converted.
 */
using System;
using System.Runtime.Serialization;
using Melvitia.StringUtils;
using Melvitia.Utils.ConvertUtils;

namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    [DataContract]
    public class MultiloggerReadCurrentDevStatesResponseData : MultiloggerResponseData // 8.4.3       Read current device states - 0x5d
    {
        [DataMember]
        public byte[] data { get; private set; }

        [DataMember]
        public int SerialNumber { get; private set; }

        [DataMember]
        public byte NConf { get; private set; }

        [DataMember]
        public byte SetupAct { get; private set; }

        [DataMember]
        public byte[] AState { get; private set; }

        [DataMember]
        public byte[] Alarm1 { get; private set; }

        [DataMember]
        public byte[] Alarm2 { get; private set; }

        [DataMember]
        public byte RamOccP { get; private set; }

        [DataMember]
        public byte TimeZone { get; private set; }

        [DataMember]
        public byte[] ATime { get; private set; }

        [DataMember]
        public byte[] IntTemp { get; private set; }

        [DataMember]
        public byte Aux0 { get; private set; }

        [DataMember]
        public byte Aux1 { get; private set; }

        [DataMember]
        public byte BattProc { get; private set; }

        [DataMember]
        public byte Reserve { get; private set; }

        /// <summary>
        /// This is not filled from the reply and has to be attached separately.
        /// </summary>
        [DataMember]
        public MultiloggerPingResponseData PingResponseData { get; set; }

        public MultiloggerReadCurrentDevStatesResponseData(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException();

            if (data.Length != 26)
                throw new ArgumentOutOfRangeException();

            this.data = data;

            SerialNumber = Numerics.BcdSnToInt(data, 0);

            NConf = data[4];
            SetupAct = data[5];
            AState = new byte[2];
            Array.Copy(data, 6, AState, 0, 2);
            Alarm1 = new byte[2];
            Array.Copy(data, 8, Alarm1, 0, 2);
            Alarm2 = new byte[2];
            Array.Copy(data, 10, Alarm2, 0, 2);
            // Only the low seven bits count, and the result is capped at 100. For example, 0xC8
            // gives 72, and 0xFF gives 127, which is capped to 100.
            RamOccP = (byte)(data[12] & 0x7f);
            if (RamOccP > 100)
                RamOccP = 100;
            TimeZone = data[13];
            ATime = new byte[4];
            Array.Copy(data, 14, ATime, 0, 4);
            IntTemp = new byte[4];
            Array.Copy(data, 18, IntTemp, 0, 4);
            Aux0 = data[22];
            Aux1 = data[23];
            BattProc = data[24];
            Reserve = data[25];
        }
    }
}
