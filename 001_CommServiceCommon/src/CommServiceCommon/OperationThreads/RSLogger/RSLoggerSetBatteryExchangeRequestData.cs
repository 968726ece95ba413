/*
 * Request for an RSLogger battery exchange that can also carry an RTC write. Verify checks that
 * the flag and its payload agree, and ToString prints both with the nested request indented.
 */
namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    using System.Runtime.Serialization;
    using System.Text;
    using StringUtils;

    [DataContract]
    public class RSLoggerSetBaterryExchangeRequestData : RSLoggerRequestData
    {
        [DataMember]
        public bool WriteToRTCRequested { get; set; }

        [DataMember]
        public RSLoggerWriteRTCRequestData WriteToRtcData { get; set; }

        /// <summary>
        /// Runs the base checks first. It then throws ArgumentException when an RTC write is
        /// flagged but WriteToRtcData is null; a payload without the flag passes.
        /// </summary>
        public override void Verify()
        {
            base.Verify();

            if (WriteToRTCRequested && WriteToRtcData == null)
            {
                throw new System.ArgumentException("Flag WriteToRtc enabled, but WriteToRtcData is null.");
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(base.ToString())
                .AppendLine("class RSLoggerSetBaterryExchangeRequestData:")
                .Append("WriteToRTCRequested = ")
                .AppendLine(WriteToRTCRequested.ToString())
                .AppendLine("member class WriteToRtcData = ");
                // A missing payload is printed as an indented NULL, so ToString never calls a
                // method on a null member.
                if (WriteToRtcData == null)
                {
                    sb.AppendTextWithIndent("NULL");
                }
                else
                {
                    sb.AppendTextWithIndent(WriteToRtcData.ToString());
                }

            return sb.ToString();
        }
    }
}
