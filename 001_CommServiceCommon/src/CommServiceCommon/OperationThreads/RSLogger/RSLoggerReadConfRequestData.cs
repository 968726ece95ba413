/*
 * Serializable request to read an RSLogger configuration, with two flags named for
 * firmware-version and RTC reads.
 */
namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    using System.Runtime.Serialization;
    using System.Text;

    [DataContract]
    public class RSLoggerReadConfRequestData : RSLoggerRequestData
    {
        [DataMember]
        public bool ReadFwVerRequested { get; set; }

        [DataMember]
        public bool ReadRTCRequested { get; set; }

        /// <summary>
        /// Appends a class header and both flags, one per line, after the base class text, and ends
        /// with a blank line, for example "ReadFwVerRequested = True".
        /// </summary>
        public override string ToString()
        {
            return new StringBuilder(base.ToString())
                .AppendLine("class RSLoggerReadConfRequestData:")
                .Append("ReadFwVerRequested = ")
                .AppendLine(ReadFwVerRequested.ToString())
                .Append("ReadRTCRequested = ")
                .AppendLine(ReadRTCRequested.ToString())
                .AppendLine()
                .ToString();
        }
    }
}
