/*
 * Parses a logger's raw ping reply into named fields serialized as a data contract. The
 * constructor accepts two layouts that share the first 48 bytes. A 56-byte reply has no hardware
 * ID, which is then taken from hwidFromMemory; a 57-byte reply carries it at byte 48 and shifts
 * the later fields. Derived properties decode SetupAct through a parser and test the top bit of
 * Scom.
 */
using Melvitia.CommunicationLibraryCommon.Protocols.OndraProtocols;
using Melvitia.CommunicationLibraryCommon.Protocols.OndraProtocols.ULoggerProtocol;
using Melvitia.StringUtils;
using Melvitia.Utils.ConvertUtils;
using System;
using System.Runtime.Serialization;
using System.Text;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerPingResponseData : ULoggerResponseData, IPingResponseData
    {
        #region Properties

        [DataMember]
        public byte Scom { get; private set; }

        [DataMember]
        public ushort Kind { get; private set; }

        [DataMember]
        public int SerialNumber { get; private set; }

        [DataMember]
        public string DeviceDescription { get; private set; }

        [DataMember]
        public byte[] NB { get; private set; }

        [DataMember]
        public byte[] FW { get; private set; }

        [DataMember]
        public byte HwId { get; private set; }

        [DataMember]
        public byte SwApi { get; private set; }

        [DataMember]
        public byte DevState { get; private set; }

        [DataMember]
        public byte[] Reserve { get; private set; }

        [DataMember]
        public byte NConf { get; private set; }

        [DataMember]
        public byte SetupAct { get; private set; }

        [DataMember]
        public byte CustID { get; private set; }

        #endregion Properties

        #region Ctor

        public ULoggerPingResponseData(byte[] data, byte hwidFromMemory)
        {
            // Data has to be 56 or 57 bytes long
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length != 57 &&
                data.Length != 56)
            {
                throw new ArgumentOutOfRangeException();
            }

            Scom = data[0];
            // Kind is a ushort filled from one byte, so its high byte stays zero.
            Kind = data[1];
            // Bytes 2 to 5, between Kind and the description, feed the BCD serial-number decoder.
            SerialNumber = Numerics.BcdSnToInt(data, 2);
            // The 32-byte description at bytes 6 to 37 is decoded with the default system
            // encoding. Trailing '\0' and 'ÿ' fill is trimmed here, and trailing whitespace on the
            // next line.
            DeviceDescription = Encoding.Default.GetString(data, 6, 32).TrimEnd(new char[] { '\0', 'ÿ' });
            DeviceDescription = DeviceDescription.TrimEnd();
            NB = new byte[8];
            // NB copies bytes 38 to 45 and FW bytes 46 to 47 into new arrays.
            Array.Copy(data, 38, NB, 0, 8);
            FW = new byte[2];
            Array.Copy(data, 46, FW, 0, 2);

            // In the 56-byte layout, DevState is at 48, Reserve at 49 to 51, NConf at 52, SetupAct
            // at 53, CustID at 54, and SwApi last at 55.
            if (data.Length == 56)
            {
                DevState = data[48];
                Reserve = new byte[3];
                Array.Copy(data, 49, Reserve, 0, 3);
                NConf = data[52];
                SetupAct = data[53];
                CustID = data[54];
                SwApi = data[55];
                HwId = hwidFromMemory;
            }
            else if (data.Length == 57)
            {
                // In the 57-byte layout, HwId at 48 and SwApi at 49 come first. DevState through
                // CustID therefore sit two bytes later than in the 56-byte layout, ending with
                // CustID at 56.
                HwId = data[48];
                SwApi = data[49];
                DevState = data[50];
                Reserve = new byte[3];
                Array.Copy(data, 51, Reserve, 0, 3);
                NConf = data[54];
                SetupAct = data[55];
                CustID = data[56];
            }
            else
            {
                throw new InvalidOperationException("ctor SgxSensorPingResponseData(): unexpected data length.");
            }
        }

        #endregion Ctor

        #region IPingResponseData implementation

        /// <summary>
        /// A new parser is created on each read to classify the SetupAct byte.
        /// </summary>
        public SetupActEnum WhatSetupActSays
        {
            get
            {
                ULoggerSetupActParser setupActParser = new ULoggerSetupActParser();
                return setupActParser.WhatSetupActSays(SetupAct);
            }
        }

        #endregion IPingResponseData implementation

        public bool SecureCommRequested
        {
            get
            {
                // True when bit 7 of Scom is set; for example, 0x80 or 0x81 give true and 0x7F
                // gives false.
                return ((Scom & (1 << 7)) > 0);
            }
        }

        /// <summary>
        /// Debug dump with one formatted line per field.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(StringHelper.DbgFmtEx(Scom, "Scom"));
            sb.AppendLine(StringHelper.DbgFmtEx(Kind, "Kind"));
            sb.AppendLine(StringHelper.DbgFmtEx(SerialNumber, "SerialNumber"));
            sb.AppendLine(StringHelper.DbgFmtEx(DeviceDescription, "DeviceDescription"));
            sb.AppendLine(StringHelper.DbgFmtEx(NB, "NB"));
            sb.AppendLine(StringHelper.DbgFmtEx(FW, "FW"));
            sb.AppendLine(StringHelper.DbgFmtEx(HwId, "HwId"));
            sb.AppendLine(StringHelper.DbgFmtEx(SwApi, "SwApi"));
            sb.AppendLine(StringHelper.DbgFmtEx(DevState, "DevState"));
            sb.AppendLine(StringHelper.DbgFmtEx(Reserve, "Reserve"));
            sb.AppendLine(StringHelper.DbgFmtEx(NConf, "NConf"));
            sb.AppendLine(StringHelper.DbgFmtEx(SetupAct, "SetupAct"));
            sb.AppendLine(StringHelper.DbgFmtEx(CustID, "CustID"));
            return sb.ToString();
        }
    }
}
