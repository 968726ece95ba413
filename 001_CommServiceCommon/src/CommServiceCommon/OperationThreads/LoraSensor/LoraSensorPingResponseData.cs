/*
 * Parses an 18-, 20- or 21-byte ping reply into named fields and formats them for display. The
 * first 16 bytes share one layout in every accepted length: a status byte, the kind, a serial
 * number from offset 2, an 8-byte NB block at 6 and a 2-byte firmware version at 14. The bytes
 * after offset 15 are placed differently for each length, and fields that a shorter reply lacks
 * are left at zero. Every property is set only by the constructor.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using Melvitia.StringUtils;
using Melvitia.Types;
using Melvitia.Utils.ConvertUtils;

namespace Melvitia.CommService.Common.OperationThreads.LoraSensor
{
    /// <summary>
    ///  9.3.2. Ping device - 0x63
    /// </summary>
    [DataContract]
    public class LoraSensorPingResponseData : LoraSensorResponseData, IPingResponseData
    {
        [DataMember]
        public byte Scom { get; private set; }

        [DataMember]
        public ushort Kind { get; private set; }

        [DataMember]
        public int SerialNumber { get; private set; }

        /// <summary>
        /// Always an empty string; nothing from the reply feeds it.
        /// </summary>
        public string DeviceDescription { get { return ""; } }

        [DataMember]
        public byte[] NB { get; private set; }

        // firmware version
        [DataMember]
        public byte[] FW { get; private set; }

        // hardware identifier
        [DataMember]
        public byte HwId { get; private set; }

        // service API version
        [DataMember]
        public byte SwApi { get; private set; }

        // current configuration number
        [DataMember]
        public byte NConf { get; private set; }

        // battery percentage: 0-100
        [DataMember]
        public byte BattP { get; private set; }

        // customization identifier
        [DataMember]
        public byte CustId { get; private set; }

        public LoraSensorPingResponseData(byte[] data) : base()
        {
            if (data == null)
                throw new ArgumentNullException();
            // Only lengths 21, 20 and 18 (0x15, 0x14, 0x12) are accepted, and any other length
            // fails before any field is assigned.
            if (data.Length != 0x15 && data.Length != 0x14 && data.Length != 0x12)
                throw new ArgumentOutOfRangeException();

            Scom = data[0];
            // Kind comes from a single byte widened to ushort, so it never exceeds 255.
            Kind = data[0x01];
            // The serial number is decoded from offsets 2 to 5, because NB starts right after, at
            // offset 6.
            SerialNumber = Melvitia.Utils.ConvertUtils.Numerics.BcdSnToInt(data, 2);
            NB = new byte[8];
            Array.Copy(data, 6, NB, 0, 8);
            FW = new byte[2];
            Array.Copy(data, 14, FW, 0, 2);

            if (data.Length == 0x15)
            {
                HwId = data[0x10];
                SwApi = data[0x11];
                NConf = data[0x12];
                BattP = data[0x13];
                CustId = data[0x14];
            }
            else if (data.Length == 0x14)
            {
                // The 20-byte form uses a different order from the 21-byte one: NConf, BattP and
                // CustId sit at 16 to 18, SwApi at 19, and there is no HwId.
                HwId = 0;
                SwApi = data[0x13];
                NConf = data[0x10];
                BattP = data[0x11];
                CustId = data[0x12];

            }
            else if (data.Length == 0x12)
            {
                // The 18-byte form carries only NConf and BattP, at 16 and 17.
                HwId = 0;
                SwApi = 0;
                NConf = data[0x10];
                BattP = data[0x11];
                CustId = 0;
            }
            else
                throw new InvalidOperationException("ctor LoraSensorPingResponseData(): unexpected data length.");
        }

        public override string ToString()
        {
            return new StringBuilder()
                .AppendLine(string.Format("SCOM: bin{0}", Convert.ToString(Scom, 2).PadLeft(8, '0')))
                .AppendLine(string.Format("Kind: 0x{0}", Kind.ToString("X2")))
                .AppendLine(string.Format("SerialNumber: {0}", SerialNumber))
                .AppendLine(string.Format("NB: {0}", StringHelper.DataToNiceString(NB)))
                .AppendLine(string.Format("FW: {0}.{1}.{2}", FW[0] / 16, FW[0] % 16, FW[1]))
                .AppendLine(string.Format("NConf: 0x{0}", NConf.ToString("X2")))
                .AppendLine(string.Format("HwId: 0x{0}", HwId.ToString("X2")))
                .AppendLine(string.Format("BattP: {0}", BattP))
                .AppendLine(string.Format("CustId: {0}", CustId))
                .AppendLine(string.Format("SwApi: {0}", SwApi))
                .ToString();
        }
    }
}
