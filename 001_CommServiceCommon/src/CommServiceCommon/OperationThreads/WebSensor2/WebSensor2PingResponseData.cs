/*
 * Wraps an 87-byte ping reply and exposes its fields as views computed from the stored array on
 * each access, so nothing is cached and every property follows Data. The constructor checks only
 * null and exact length; field contents are not validated. Data has a private setter so the
 * data-contract serializer can round-trip the raw bytes. ToString lists each raw field for
 * debugging.
 */
using Melvitia.CommunicationLibraryCommon.Protocols.BeltevoProtocols;
using Melvitia.CommunicationLibraryCommon.Protocols.BeltevoProtocols.WebSensor2Protocol;
using Melvitia.StringUtils;
using Melvitia.Utils.ConvertUtils;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Text;

namespace Melvitia.CommService.Common.OperationThreads.WebSensor2
{
    [DataContract]
    public class WebSensor2PingResponseData : WebSensor2ResponseData, IPingResponseData
    {
        public WebSensor2PingResponseData(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            if (data.Length != 87)
            {
                throw new ArgumentOutOfRangeException(nameof(data), $"Invalid data length. Expected 87, got {data.Length}.");
            }

            Data = data;
        }

        [DataMember]
        public byte[] Data
        {
            get;
            private set;
        }

        public byte Scom => Data[0];

        public ushort Kind => Data[1];

        /// <summary>
        /// The serial number is decoded from the BCD bytes starting at offset 2; the description
        /// begins at 6, so the serial occupies bytes 2..5.
        /// </summary>
        public int SerialNumber => Data.BcdSnToInt(2);

        /// <summary>
        /// Bytes 6..69 are decoded as UTF-8. Trailing NUL and 'ÿ' characters are removed first,
        /// then trailing whitespace.
        /// </summary>
        public string DeviceDescription => Encoding.UTF8.GetString(Data, 6, 64).TrimEnd('\0', 'ÿ').TrimEnd();

        public ArraySegment<byte> NB => new ArraySegment<byte>(Data, 70, 8);

        public ArraySegment<byte> FW => new ArraySegment<byte>(Data, 78, 4);

        public byte SwApi => Data[82];

        public byte HwId => Data[83];

        public byte CustID => Data[84];

        public byte NConf => Data[85];

        public byte SetupAct => Data[86];

        /// <summary>
        /// A new parser is built on every read, and the result depends only on the SetupAct byte.
        /// </summary>
        public SetupActEnum WhatSetupActSays => new WebSensor2SetupActParser().WhatSetupActSays(SetupAct);

        /// <summary>
        /// Tests the top bit of Scom: 0x81 gives true, 0x7F gives false.
        /// </summary>
        public bool SecureCommRequested => (Scom & 0b10000000) > 0;

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(StringHelper.DbgFmtEx(Scom, nameof(Scom)));
            sb.AppendLine(StringHelper.DbgFmtEx(Kind, nameof(Kind)));
            sb.AppendLine(StringHelper.DbgFmtEx(SerialNumber, nameof(SerialNumber)));
            sb.AppendLine(StringHelper.DbgFmtEx(DeviceDescription, nameof(DeviceDescription)));
            sb.AppendLine(StringHelper.DbgFmtEx(NB, nameof(NB)));
            sb.AppendLine(StringHelper.DbgFmtEx(FW, nameof(FW)));
            sb.AppendLine(StringHelper.DbgFmtEx(SwApi, nameof(SwApi)));
            sb.AppendLine(StringHelper.DbgFmtEx(HwId, nameof(HwId)));
            sb.AppendLine(StringHelper.DbgFmtEx(CustID, nameof(CustID)));
            sb.AppendLine(StringHelper.DbgFmtEx(NConf, nameof(NConf)));
            sb.AppendLine(StringHelper.DbgFmtEx(SetupAct, nameof(SetupAct)));
            return sb.ToString();
        }
    }
}
