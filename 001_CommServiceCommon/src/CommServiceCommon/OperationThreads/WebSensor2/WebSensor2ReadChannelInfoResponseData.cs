/*
 * Wraps a fixed 127-byte channel-information reply and reads each field straight from the stored
 * array at a fixed offset whenever a property is accessed. Text fields go through ReadStringUtf8,
 * which cuts trailing padding, and ToString dumps every field for debugging. The constructor
 * checks only null and exact length.
 */
using Melvitia.StringUtils;
using Melvitia.Utils.ConvertUtils;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Text;

namespace Melvitia.CommService.Common.OperationThreads.WebSensor2
{
    [DataContract]
    public class WebSensor2ReadChannelInfoResponseData : WebSensor2ResponseData
    {
        private const int ExpectedLen = 127;

        public WebSensor2ReadChannelInfoResponseData(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            if (data.Length != ExpectedLen)
            {
                throw new ArgumentOutOfRangeException(nameof(data), $"Invalid data length. Expected {ExpectedLen}, got {data.Length}.");
            }

            Data = data;
        }

        [DataMember]
        public byte[] Data
        {
            get;
            private set;
        }

        public byte ChStat => Data[0];

        public byte ChDyn => Data[1];

        public ArraySegment<byte> ProbeSn => new ArraySegment<byte>(Data, 2, 4);

        /// <summary>
        /// Decodes the BCD serial from the ProbeSn segment's offset, which is bytes 2..5 of Data.
        /// </summary>
        public int ProbeSnAsInt => ProbeSn.Array.BcdSnToInt(ProbeSn.Offset);

        public ArraySegment<byte> ProbeRom => new ArraySegment<byte>(Data, 6, 8);

        /// <summary>
        /// Fields are packed back to back: name at 14..45, unit at 46..61, the ChDecP byte at 62,
        /// then the two 32-byte texts at 63..94 and 95..126. The last one ends exactly at
        /// ExpectedLen.
        /// </summary>
        public string ChName => ReadStringUtf8(14, 32);

        public string ChUnit => ReadStringUtf8(46, 16);

        public byte ChDecP => Data[62];

        public string ChBinaryINHAct => ReadStringUtf8(63, 32);

        public string ChBinaryINLAct => ReadStringUtf8(95, 32);

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(StringHelper.DbgFmtEx(ChStat, nameof(ChStat)));
            sb.AppendLine(StringHelper.DbgFmtEx(ChDyn, nameof(ChDyn)));
            sb.AppendLine(StringHelper.DbgFmtEx(ProbeSn, nameof(ProbeSn)));
            sb.AppendLine(StringHelper.DbgFmtEx(ProbeSnAsInt, nameof(ProbeSnAsInt)));
            sb.AppendLine(StringHelper.DbgFmtEx(ProbeRom, nameof(ProbeRom)));
            sb.AppendLine(StringHelper.DbgFmtEx(ChName, nameof(ChName)));
            sb.AppendLine(StringHelper.DbgFmtEx(ChUnit, nameof(ChUnit)));
            sb.AppendLine(StringHelper.DbgFmtEx(ChDecP, nameof(ChDecP)));
            sb.AppendLine(StringHelper.DbgFmtEx(ChBinaryINHAct, nameof(ChBinaryINHAct)));
            sb.AppendLine(StringHelper.DbgFmtEx(ChBinaryINLAct, nameof(ChBinaryINLAct)));
            return sb.ToString();
        }

        private string ReadStringUtf8(int offset, int count)
        {
            // Padding is removed in two passes: first trailing NUL and 'ÿ' characters, then
            // trailing whitespace. NULs that sit before other text are kept.
            return Encoding.UTF8.GetString(Data, offset, count).TrimEnd('\0', 'ÿ').TrimEnd();
        }
    }
}
