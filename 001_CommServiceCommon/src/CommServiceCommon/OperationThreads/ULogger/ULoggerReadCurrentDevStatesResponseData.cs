/*
 * Parses a 30-byte current-device-state reply from a logger into named fields and keeps the raw
 * bytes as well. The constructor decodes each field at a fixed offset and clamps the two
 * percentage bytes to 100. It also stores the record pointer as three bytes, which
 * RecordPointerAddr joins again. A ping response can be attached separately, and ToString renders
 * the fields for debugging, with bit fields in binary and some in hex.
 */
using Melvitia.CommunicationLibraryCommon.Protocols.OndraProtocols;
using Melvitia.Utils.ConvertUtils;
using System;
using System.Runtime.Serialization;
using System.Text;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerReadCurrentDevStatesResponseData : ULoggerResponseData
    {
        #region Properties

        [DataMember]
        public byte[] data { get; private set; }

        [DataMember]
        public int SerialNumber { get; private set; }

        [DataMember]
        public byte NConf { get; private set; }

        [DataMember]
        public byte SetupAct { get; private set; }

        [DataMember]
        public ushort AState { get; private set; }

        [DataMember]
        public byte Alarm1 { get; private set; }

        [DataMember]
        public byte Alarm2 { get; private set; }

        [DataMember]
        public byte MemOccP { get; private set; }

        [DataMember]
        public byte TimeZone { get; private set; }

        [DataMember]
        public byte[] ATime { get; private set; }

        [DataMember]
        public byte[] IntTemp { get; private set; }

        [DataMember]
        public ushort PageId { get; private set; }

        [DataMember]
        public byte A2 { get; private set; }

        [DataMember]
        public byte A1 { get; private set; }

        [DataMember]
        public byte A0 { get; private set; }

        /// <summary>
        /// Joins A2, A1 and A0 as a 24-bit big-endian address; for example, A2 = 0x01, A1 = 0x02,
        /// A0 = 0x03 gives 0x010203 = 66051.
        /// </summary>
        public UInt32 RecordPointerAddr
        {
            get
            {
                return (((UInt32)A2 << 16) | ((UInt32)A1 << 8) | A0);
            }
        }

        [DataMember]
        public bool DevON { get; private set; }

        [DataMember]
        public byte Aux0 { get; private set; }

        [DataMember]
        public byte Aux1 { get; private set; }

        [DataMember]
        public byte BattP { get; private set; }
        [DataMember]
        public byte Reserve { get; private set; }

        #endregion Properties

        /// <summary>
        /// Not filled by the constructor; it stays null until set.
        /// </summary>
        [DataMember]
        public ULoggerPingResponseData PingResponseData { get; set; }

        #region Ctor

        public ULoggerReadCurrentDevStatesResponseData(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length != 30)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Keeps the caller's array itself, so later changes to it show through data but not
            // through the fields already parsed.
            this.data = data;

            // Bytes 0 to 3 precede NConf and feed the BCD serial-number decoder.
            SerialNumber = Numerics.BcdSnToInt(data, 0);
            NConf = data[4];
            SetupAct = data[5];
            // AState is built from bytes 6 and 7 by the shared helper.
            AState = OndraProtoAStateHelper.ByteArrayToAState(data, 6);
            Alarm1 = data[8];
            Alarm2 = data[9];
            // Bit 7 is masked off and the rest clamped to 100; for example, 0xE5 gives 0x65 = 101,
            // which is stored as 100.
            MemOccP = (byte)(data[10] & 0x7f);
            if (MemOccP > 100) MemOccP = 100;
            TimeZone = data[11];
            ATime = new byte[4];
            Array.Copy(data, 12, ATime, 0, 4);
            IntTemp = new byte[4];
            Array.Copy(data, 16, IntTemp, 0, 4);
            // PageId is big-endian with byte 20 as the high byte; for example, 0x01, 0x2C gives
            // 300.
            PageId = (ushort)((data[20] << 8) | data[21]);
            A2 = data[22];
            A1 = data[23];
            A0 = data[24];
            // Only bit 0 of byte 25 decides DevON.
            DevON = (data[25] & 0x01) == 0x01;
            Aux0 = data[26];
            Aux1 = data[27];
            // Uses the same masking and clamping as MemOccP.
            BattP = (byte)(data[28] & 0x7f);
            if (BattP > 100) BattP = 100;
            Reserve = data[29];
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(String.Format("SerialNumber: {0}", SerialNumber));
            sb.AppendLine(String.Format("NConf: {0}", NConf.ToString("X2")));
            // SetupAct, Alarm1 and Alarm2 are printed as eight binary digits padded with leading
            // zeros.
            sb.AppendLine(String.Format("SetupAct: bin{0}", Convert.ToString(SetupAct, 2).PadLeft(8, '0')));
            sb.AppendLine(String.Format("AState: hexstr{0}", AState.ToString("X4")));
            sb.AppendLine(String.Format("Alarm1: bin{0}", Convert.ToString(Alarm1, 2).PadLeft(8, '0')));
            sb.AppendLine(String.Format("Alarm2: bin{0}", Convert.ToString(Alarm2, 2).PadLeft(8, '0')));
            sb.AppendLine(String.Format("MemOccP: {0}", MemOccP));
            sb.AppendLine(String.Format("TimeZone: {0}", TimeZone));
            // ATime is rendered through the date converter; the stored four bytes stay unchanged.
            sb.AppendLine(String.Format("ATime: {0}", DateTimeConverts.BytesToDateTime(ATime, 0)));
            sb.AppendLine(String.Format("IntTemp: hexstr{0}", BitConverter.ToString(IntTemp)));
            sb.AppendLine(String.Format("Pg: {0}", PageId));
            sb.AppendLine(String.Format("A2: {0}", A2));
            sb.AppendLine(String.Format("A1: {0}", A1));
            sb.AppendLine(String.Format("A0: {0}", A0));
            sb.AppendLine(String.Format("DevOn: {0}", DevON));
            sb.AppendLine(String.Format("Aux0: 0x{0}", Aux0.ToString("X2")));
            sb.AppendLine(String.Format("Aux1: 0x{0}", Aux1.ToString("X2")));
            sb.AppendLine(String.Format("BattP: {0}", BattP));
            sb.AppendLine(String.Format("Reserve: 0x{0}", Reserve.ToString("X2")));
            return sb.ToString();
        }

        #endregion Ctor
    }
}
