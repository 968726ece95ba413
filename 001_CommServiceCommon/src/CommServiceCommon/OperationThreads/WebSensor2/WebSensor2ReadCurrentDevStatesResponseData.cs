/*
 * Wraps a 134-byte current device-state reply and maps each field to a fixed offset in the stored
 * array, read anew on every property access. The first 16 bytes use the same layout as the
 * current-measured-data reply: serial, NConf, SetupAct, AState, the alarm bytes, the time settings
 * and ATime. The rest carries network settings and status bytes. Multi-byte fields other than the
 * serial and AState are returned as ArraySegment views over Data, not decoded. The ping reply is
 * attached separately through its public setter and is not part of ToString.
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
    public class WebSensor2ReadCurrentDevStatesResponseData : WebSensor2ResponseData
    {
        public WebSensor2ReadCurrentDevStatesResponseData(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            // The exact length is required because every offset below, up to 133, is fixed.
            if (data.Length != 134)
            {
                throw new ArgumentOutOfRangeException(nameof(data), $"Invalid data length. Expected 134, got {data.Length}.");
            }

            Data = data;
        }

        [DataMember]
        public byte[] Data
        {
            get;
            private set;
        }

        [DataMember]
        public WebSensor2PingResponseData PingResponseData
        {
            get;
            set;
        }

        /// <summary>
        /// The BCD serial occupies bytes 0..3, since NConf follows at offset 4.
        /// </summary>
        public int SerialNumber => Data.BcdSnToInt(0);

        public byte NConf => Data[4];

        public byte SetupAct => Data[5];

        /// <summary>
        /// AState is built by the shared helper from the two bytes at 6 and 7.
        /// </summary>
        public ushort AState => BeltevoProtoAStateHelper.ByteArrayToAState(Data, 6);

        public byte Alarm1 => Data[8];

        public byte Alarm2 => Data[9];

        /// <summary>
        /// TimeZone and TimeRez are returned as raw bytes, without interpretation.
        /// </summary>
        public byte TimeZone => Data[10];

        public byte TimeRez => Data[11];

        /// <summary>
        /// Four bytes at 12..15. The segment shares Data, so any change to the array shows through.
        /// </summary>
        public ArraySegment<byte> ATime => new ArraySegment<byte>(Data, 12, 4);

        /// <summary>
        /// The network block starts here: MAC at 16..21, then five 4-byte IPv4 fields from 22 to
        /// 41.
        /// </summary>
        public ArraySegment<byte> MACaddress => new ArraySegment<byte>(Data, 16, 6);

        public ArraySegment<byte> IPv4DevAddr => new ArraySegment<byte>(Data, 22, 4);

        public ArraySegment<byte> IPv4Gateway => new ArraySegment<byte>(Data, 26, 4);

        public ArraySegment<byte> IPv4NetMask => new ArraySegment<byte>(Data, 30, 4);

        public ArraySegment<byte> IPv4DNS1 => new ArraySegment<byte>(Data, 34, 4);

        public ArraySegment<byte> IPv4DNS2 => new ArraySegment<byte>(Data, 38, 4);

        /// <summary>
        /// Five 16-byte IPv6 fields follow back to back from 42 to 121; for example, IPv6DNS2
        /// starts at 42 + 4 * 16 = 106.
        /// </summary>
        public ArraySegment<byte> IPv6DevAddr => new ArraySegment<byte>(Data, 42, 16);

        public ArraySegment<byte> IPv6LocAddr => new ArraySegment<byte>(Data, 58, 16);

        public ArraySegment<byte> IPv6RouterAddr => new ArraySegment<byte>(Data, 74, 16);

        public ArraySegment<byte> IPv6DNS1 => new ArraySegment<byte>(Data, 90, 16);

        public ArraySegment<byte> IPv6DNS2 => new ArraySegment<byte>(Data, 106, 16);

        /// <summary>
        /// Single status bytes sit at 122 and 123, a 2-byte field at 124..125, and MemOccP at 126.
        /// </summary>
        public byte IPv6Prefix => Data[122];

        public byte ConnState => Data[123];

        public ArraySegment<byte> PgHL => new ArraySegment<byte>(Data, 124, 2);

        public byte MemOccP => Data[126];

        /// <summary>
        /// The tail fields at 127..129, 130..131 and 132..133 end exactly at the 134-byte length
        /// checked by the constructor.
        /// </summary>
        public ArraySegment<byte> A210 => new ArraySegment<byte>(Data, 127, 3);

        public ArraySegment<byte> Aux01 => new ArraySegment<byte>(Data, 130, 2);

        public ArraySegment<byte> Rez => new ArraySegment<byte>(Data, 132, 2);

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(StringHelper.DbgFmtEx(SerialNumber, nameof(SerialNumber)));
            sb.AppendLine(StringHelper.DbgFmtEx(NConf, nameof(NConf)));
            sb.AppendLine(StringHelper.DbgFmtEx(SetupAct, nameof(SetupAct)));
            sb.AppendLine(StringHelper.DbgFmtEx(AState, nameof(AState)));
            sb.AppendLine(StringHelper.DbgFmtEx(Alarm1, nameof(Alarm1)));
            sb.AppendLine(StringHelper.DbgFmtEx(Alarm2, nameof(Alarm2)));
            sb.AppendLine(StringHelper.DbgFmtEx(TimeZone, nameof(TimeZone)));
            sb.AppendLine(StringHelper.DbgFmtEx(TimeRez, nameof(TimeRez)));
            sb.AppendLine(StringHelper.DbgFmtEx(ATime, nameof(ATime)));
            sb.AppendLine(StringHelper.DbgFmtEx(MACaddress, nameof(MACaddress)));
            sb.AppendLine(StringHelper.DbgFmtEx(IPv4DevAddr, nameof(IPv4DevAddr)));
            sb.AppendLine(StringHelper.DbgFmtEx(IPv4Gateway, nameof(IPv4Gateway)));
            sb.AppendLine(StringHelper.DbgFmtEx(IPv4NetMask, nameof(IPv4NetMask)));
            sb.AppendLine(StringHelper.DbgFmtEx(IPv4DNS1, nameof(IPv4DNS1)));
            sb.AppendLine(StringHelper.DbgFmtEx(IPv4DNS2, nameof(IPv4DNS2)));
            sb.AppendLine(StringHelper.DbgFmtEx(IPv6DevAddr, nameof(IPv6DevAddr)));
            sb.AppendLine(StringHelper.DbgFmtEx(IPv6LocAddr, nameof(IPv6LocAddr)));
            sb.AppendLine(StringHelper.DbgFmtEx(IPv6RouterAddr, nameof(IPv6RouterAddr)));
            sb.AppendLine(StringHelper.DbgFmtEx(IPv6DNS1, nameof(IPv6DNS1)));
            sb.AppendLine(StringHelper.DbgFmtEx(IPv6DNS2, nameof(IPv6DNS2)));
            sb.AppendLine(StringHelper.DbgFmtEx(IPv6Prefix, nameof(IPv6Prefix)));
            sb.AppendLine(StringHelper.DbgFmtEx(ConnState, nameof(ConnState)));
            sb.AppendLine(StringHelper.DbgFmtEx(PgHL, nameof(PgHL)));
            sb.AppendLine(StringHelper.DbgFmtEx(MemOccP, nameof(MemOccP)));
            sb.AppendLine(StringHelper.DbgFmtEx(A210, nameof(A210)));
            sb.AppendLine(StringHelper.DbgFmtEx(Aux01, nameof(Aux01)));
            sb.AppendLine(StringHelper.DbgFmtEx(Rez, nameof(Rez)));
            return sb.ToString();
        }
    }
}
