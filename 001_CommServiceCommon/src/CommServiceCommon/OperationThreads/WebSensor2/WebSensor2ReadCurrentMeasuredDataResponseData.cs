/*
 * Wraps a current-measured-data reply in one of two sizes, 120 bytes for the basic variant and 216
 * for the extended one, and remembers which it got. Header fields come from fixed offsets in the
 * first 20 bytes. Per-channel 4-byte slices are reached through ValuesIndexer, a small struct that
 * computes each slice's offset from a start, an in-record offset and a stride. Values, MinValues
 * and MaxValues work in both variants, while the time tables beyond byte 120 are guarded by
 * GetIndexerExtendedCheck, which throws for the basic variant. ToString prints the header and all
 * eight channels.
 */
using Melvitia.CommunicationLibraryCommon.Protocols.BeltevoProtocols;
using Melvitia.CommunicationLibraryCommon.Protocols.BeltevoProtocols.WebSensor2Protocol;
using Melvitia.StringUtils;
using Melvitia.Utils.ConvertUtils;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;

namespace Melvitia.CommService.Common.OperationThreads.WebSensor2
{
    [DataContract]
    public class WebSensor2ReadCurrentMeasuredDataResponseData : WebSensor2ResponseData, IReadCurrentMeasuredResponseData
    {
        public WebSensor2ReadCurrentMeasuredDataResponseData(byte[] data, bool isBasicVariant)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            // The basic length covers the header and eight 12-byte value records (24 + 8 * 12 =
            // 120). The extended length adds three 32-byte time tables (120 + 3 * 32 = 216).
            int expectedLen = isBasicVariant ? 120 : 216;

            if (data.Length != expectedLen)
            {
                throw new ArgumentOutOfRangeException(nameof(data), $"Invalid data length. Expected {expectedLen}, got {data.Length}.");
            }

            Data = data;
            IsBasicVariant = isBasicVariant;
        }

        [DataMember]
        public byte[] Data
        {
            get;
            private set;
        }

        [DataMember]
        public bool IsBasicVariant
        {
            get;
            private set;
        }

        public int SerialNumber => Data.BcdSnToInt(0);

        public byte NConf => Data[4];

        public byte SetupAct => Data[5];

        public ushort AState => BeltevoProtoAStateHelper.ByteArrayToAState(Data, 6);

        public byte Alarm1 => Data[8];

        public byte Alarm2 => Data[9];

        public byte TimeZone => Data[10];

        public byte TimeRez => Data[11];

        public ArraySegment<byte> ATime => new ArraySegment<byte>(Data, 12, 4);

        public byte Aux0 => Data[16];

        public byte Aux1 => Data[17];

        public byte MemOccP => Data[18];

        public byte Rez => Data[19];

        /// <summary>
        /// Each channel record is 12 bytes long, starting at offset 24: value at +0, minimum at +4,
        /// maximum at +8. For channel index 2, the value starts at 24 + 0 + 2 * 12 = 48 and the
        /// maximum at 56.
        /// </summary>
        public ValuesIndexer Values => new ValuesIndexer(24, 0, 12, Data);

        public ValuesIndexer MinValues => new ValuesIndexer(24, 4, 12, Data);

        public ValuesIndexer MaxValues => new ValuesIndexer(24, 8, 12, Data);

        private ValuesIndexer GetIndexerExtendedCheck(int startOffset, int channelOffset, int channelLength, byte[] data, [CallerMemberName] string propertyName = null)
        {
            // Checked on every access to the time tables, so reading them from a basic reply fails
            // with InvalidOperationException naming the property through CallerMemberName.
            if (IsBasicVariant)
            {
                throw new InvalidOperationException($"{nameof(WebSensor2ReadCurrentMeasuredDataResponseData)}.{propertyName} cannot be called when {nameof(IsBasicVariant)}Only.");
            }

            return new ValuesIndexer(startOffset, channelOffset, channelLength, Data);
        }

        /// <summary>
        /// Three tables of eight 4-byte times, each indexed with a stride of 4: ClrTimes at
        /// 120..151, MaxTimes at 152..183 and MinTimes at 184..215.
        /// </summary>
        public ValuesIndexer ClrTimes => GetIndexerExtendedCheck(120, 0, 4, Data);

        public ValuesIndexer MinTimes => GetIndexerExtendedCheck(184, 0, 4, Data);

        public ValuesIndexer MaxTimes => GetIndexerExtendedCheck(152, 0, 4, Data);

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(StringHelper.DbgFmtEx(IsBasicVariant, nameof(IsBasicVariant)));
            sb.AppendLine(StringHelper.DbgFmtEx(SerialNumber, nameof(SerialNumber)));
            sb.AppendLine(StringHelper.DbgFmtEx(NConf, nameof(NConf)));
            sb.AppendLine(StringHelper.DbgFmtEx(SetupAct, nameof(SetupAct)));
            sb.AppendLine(StringHelper.DbgFmtEx(AState, nameof(AState)));
            sb.AppendLine(StringHelper.DbgFmtEx(Alarm1, nameof(Alarm1)));
            sb.AppendLine(StringHelper.DbgFmtEx(Alarm2, nameof(Alarm2)));
            sb.AppendLine(StringHelper.DbgFmtEx(TimeZone, nameof(TimeZone)));
            sb.AppendLine(StringHelper.DbgFmtEx(TimeRez, nameof(TimeRez)));
            sb.AppendLine(StringHelper.DbgFmtEx(ATime, nameof(ATime)));
            sb.AppendLine(StringHelper.DbgFmtEx(Aux0, nameof(Aux0)));
            sb.AppendLine(StringHelper.DbgFmtEx(Aux1, nameof(Aux1)));
            sb.AppendLine(StringHelper.DbgFmtEx(MemOccP, nameof(MemOccP)));
            sb.AppendLine(StringHelper.DbgFmtEx(Rez, nameof(Rez)));
            for (int i = 0; i < 8; i++)
            {
                sb.AppendLine($"ch{(i + 1)}: {StringHelper.DbgFmtEx(Values[i], "Values[i]")}");
                sb.AppendLine($"ch{(i + 1)}: {StringHelper.DbgFmtEx(MinValues[i], "MinValues[i]")}");
                sb.AppendLine($"ch{(i + 1)}: {StringHelper.DbgFmtEx(MaxValues[i], "MaxValues[i]")}");
                // The time tables are skipped for the basic variant, since their getters would
                // throw.
                if (!IsBasicVariant)
                {
                    sb.AppendLine($"ch{(i + 1)}: {StringHelper.DbgFmtEx(ClrTimes[i], "ClrTimes[i]")}");
                    sb.AppendLine($"ch{(i + 1)}: {StringHelper.DbgFmtEx(MinTimes[i], "MinTimes[i]")}");
                    sb.AppendLine($"ch{(i + 1)}: {StringHelper.DbgFmtEx(MaxTimes[i], "MaxTimes[i]")}");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// A light view over the reply array. It keeps a reference to Data and does no work until
        /// indexed, so creating a new one on every property read costs little.
        /// </summary>
        public readonly struct ValuesIndexer
        {
            private readonly int startOffset;
            private readonly int channelOffset;
            private readonly int channelLength;
            private readonly byte[] data;

            public ValuesIndexer(
                int startOffset,
                int channelOffset,
                int channelLength,
                byte[] data)
            {
                this.startOffset = startOffset;
                this.channelOffset = channelOffset;
                this.channelLength = channelLength;
                this.data = data;
            }

            public ArraySegment<byte> this[int index]
            {
                get
                {
                    // Only channel indexes 0..7 are accepted; anything else throws
                    // IndexOutOfRangeException before a segment is built.
                    if (index < 0 || index > 7)
                    {
                        throw new IndexOutOfRangeException($"{nameof(ValuesIndexer)}: index must be in range 0..7");
                    }

                    // Slices are always 4 bytes long. For MaxTimes with index 7, the slice starts
                    // at 152 + 0 + 7 * 4 = 180.
                    return new ArraySegment<byte>(data, startOffset + channelOffset + index * channelLength, 4);
                }
            }
        }
    }
}
