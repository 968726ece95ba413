/*
 * Parses an SGX sensor ping reply of 18, 20 or 21 bytes into identity and status fields. All three
 * lengths share the first 16 bytes: a status byte, a kind byte, a BCD serial number from offset 2,
 * 8 NB bytes and 2 firmware bytes. The remaining bytes differ in order and content by length, and
 * any field a shorter reply lacks is set to zero. ToString formats every field for logs.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

using Melvitia.Utils.ConvertUtils;

namespace Melvitia.CommService.Common.OperationThreads.SgxSensor
{
    /// <summary>
    /// Immutable after construction; every value comes from the raw reply bytes given to the
    /// constructor.
    /// </summary>
    [DataContract]
    public class SgxSensorPingResponseData : SgxSensorResponseData, IPingResponseData
    {
        /// <summary>
        /// Scom
        /// </summary>
        [DataMember]
        public byte Scom { get; private set; }
        /// <summary>
        /// Kind
        /// </summary>
        [DataMember]
        public UInt16 Kind { get; private set; }
        /// <summary>
        /// Serial Number
        /// </summary>
        [DataMember]
        public Int32 SerialNumber{ get; private set; }
        /// <summary>
        /// Device description.
        /// </summary>
        public string DeviceDescription { get { return "";}}
        /// <summary>
        /// NB
        /// </summary>
        [DataMember]
        public byte[] NB { get; private set; }
        /// <summary>
        /// Firmware
        /// </summary>
        [DataMember]
        public byte[] FW { get; private set; }
        /// <summary>
        /// HW Revision Identifier
        /// </summary>
        [DataMember]
        public byte HwId { get; private set; }
        /// <summary>
        /// SW API Revision
        /// </summary>
        [DataMember]
        public byte SwApi { get; private set; }
        /// <summary>
        /// Config revision
        /// </summary>
        [DataMember]
        public byte NConf { get; private set; }
        /// <summary>
        /// Remain of battery power.
        /// </summary>
        [DataMember]
        public byte BattP { get; private set; }
        /// <summary>
        /// Customer identifier.
        /// </summary>
        [DataMember]
        public byte CustId { get; private set; }

        public SgxSensorPingResponseData(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException();

            // Only these three reply lengths are accepted; any other length throws before any
            // field is set.
            if (data.Length != 21 && data.Length != 20 && data.Length != 18)
                throw new ArgumentOutOfRangeException();

            this.Scom = data[0];
            // Kind is declared UInt16 but is filled from a single byte, so it never exceeds 0xFF.
            this.Kind = data[1];
            this.SerialNumber = Numerics.BcdSnToInt(data, 2);
            // NB and FW are copied into new arrays, so changing the input buffer later does not
            // alter them.
            this.NB = new byte[8];
            Array.Copy(data, 6, this.NB, 0, 8);
            this.FW = new byte[2];
            Array.Copy(data, 14, this.FW, 0, 2);

            // In the 21-byte layout the tail runs HwId, SwApi, NConf, BattP, CustId at bytes 16 to
            // 20.
            if (data.Length == 21)
            {
                this.HwId = data[16];
                this.SwApi = data[17];
                this.NConf = data[18];
                this.BattP = data[19];
                this.CustId = data[20];
            }
            else if (data.Length == 20)
            {
                // In the 20-byte layout there is no HwId, and the order differs: NConf 16, BattP
                // 17, CustId 18, SwApi 19.
                this.HwId = 0;
                this.SwApi = data[19];
                this.NConf = data[16];
                this.BattP = data[17];
                this.CustId = data[18];
            }
            else if (data.Length == 18)
            {
                // The 18-byte layout carries only NConf and BattP in its tail.
                this.HwId = 0;
                this.SwApi = 0;
                this.NConf = data[16];
                this.BattP = data[17];
                this.CustId = 0;
            }
            else
                throw new InvalidOperationException("ctor SgxSensorPingResponseData(): unexpected data length.");
        }

        public override string ToString()
        {
            // Scom is shown as 8 binary digits, and FW as high nibble, low nibble and second byte,
            // so FW {0x12, 0x05} prints "1.2.5".
            return new StringBuilder()
                .AppendLine(string.Format("SCOM: bin{0}", Convert.ToString(Scom, 2).PadLeft(8, '0')))
                .AppendLine(string.Format("Kind: 0x{0}", Kind.ToString("X2")))
                .AppendLine(string.Format("SerialNumber: {0}", SerialNumber))
                .AppendLine(string.Format("NB: {0}", StringUtils.StringHelper.DataToNiceString(NB)))
                .AppendLine(string.Format("FW: {0}.{1}.{2}", FW[0]/16, FW[0]%16, FW[1]))
                .AppendLine(string.Format("NConf: 0x{0}", NConf.ToString("X2")))
                .AppendLine(string.Format("HwId: 0x{0}", HwId.ToString("X2")))
                .AppendLine(string.Format("BattP: {0}", BattP))
                .AppendLine(string.Format("CustId: {0}", CustId))
                .AppendLine(string.Format("SwApi: {0}", SwApi))
                .ToString();
        }
    }
}
