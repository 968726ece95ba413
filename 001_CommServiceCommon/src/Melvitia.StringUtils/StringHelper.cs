using System;
using System.Linq;
using System.Text;

namespace Melvitia.StringUtils
{
    public static class StringHelper
    {
        /// <summary>
        /// Debug line "name: value"; byte arrays and byte segments as hex.
        /// </summary>
        public static string DbgFmtEx(object value, string name)
        {
            string text;
            if (value is byte[] bytes)
                text = DataToNiceString(bytes);
            else if (value is ArraySegment<byte> segment)
                text = DataToNiceString(segment.ToArray());
            else
                text = value == null ? "NULL" : value.ToString();
            return name + ": " + text;
        }

        /// <summary>
        /// The bytes as hex separated by spaces.
        /// </summary>
        public static string DataToNiceString(byte[] data)
        {
            return string.Join(" ", data.Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// Appends each line of the text indented.
        /// </summary>
        public static StringBuilder AppendTextWithIndent(this StringBuilder sb, string text)
        {
            foreach (string line in text.TrimEnd('\r', '\n').Split(new[] { "\r\n", "\n" }, StringSplitOptions.None))
                sb.Append("    ").AppendLine(line);
            return sb;
        }
    }
}
