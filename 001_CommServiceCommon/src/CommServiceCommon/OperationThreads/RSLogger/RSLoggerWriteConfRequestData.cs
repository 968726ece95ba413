/*
 * Request to write an RSLogger configuration, with flags for reading and deleting measured data,
 * writing the read-only area, writing the RTC from attached data, and clearing the counter. Verify
 * requires a 512-byte configuration, and RTC data whenever the RTC flag is set. ToString writes
 * every field under the base description and indents the nested RTC request.
 */
namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    using System;
    using System.Runtime.Serialization;
    using System.Text;
    using Melvitia.StringUtils;

    [DataContract]
    public class RSLoggerWriteConfRequestData : RSLoggerRequestData
    {
        [DataMember]
        public bool ReadMeasuredDataRequested { get; set; }

        [DataMember]
        public bool DeleteMeasuredDataRequested { get; set; }

        [DataMember]
        public bool AllowWriteToReadOnlyArea { get; set; }

        [DataMember]
        public byte[] ConfData { get; set; }

        [DataMember]
        public bool WriteToRTCRequested { get; set; }

        [DataMember]
        public RSLoggerWriteRTCRequestData WriteToRtcData { get; set; }
		
		[DataMember]
		public bool ClearCounterRequested { get; set; }

        public override void Verify()
        {
            base.Verify();

            // Same 512-byte size as the buffer RSLoggerReadConfResponseData allocates; null or any
            // other length throws.
            if (this.ConfData == null || this.ConfData.Length != 512)
            {
                throw new ArgumentOutOfRangeException("Invalid length of Data property");
            }

            // This is checked only when the flag is set, so RTC data without the flag passes, and
            // the nested request's own Verify is not called here.
            if (WriteToRTCRequested && WriteToRtcData == null)
            {
                throw new System.ArgumentException("Flag WriteToRtc enabled, but WriteToRtcData is null.");
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(base.ToString())
                .AppendLine("class RSLoggerWriteConfRequestData:")
                .Append("ReadMeasuredDataRequested = ")
                .AppendLine(ReadMeasuredDataRequested.ToString())
                .Append("DeleteMeasuredDataRequested = ")
                .AppendLine(DeleteMeasuredDataRequested.ToString())
                .Append("AllowWriteToReadOnlyArea = ")
                .AppendLine(AllowWriteToReadOnlyArea.ToString())
                .AppendLine("ConfData = ")
                .AppendLine(this.ConfData == null ? "NULL" : StringHelper.DataToNiceString(this.ConfData))
                .Append("WriteToRTCRequested = ")
                .AppendLine(WriteToRTCRequested.ToString())
                .AppendLine("member class WriteToRtcData = ");
                // The builder chain ends at the header line, so the nested request's text, or
                // NULL, follows it, indented by AppendTextWithIndent.
                if (WriteToRtcData == null)
                {
                    sb.AppendTextWithIndent("NULL");
                }
                else
                {
                    sb.AppendTextWithIndent(WriteToRtcData.ToString());
                }
				
				sb.Append("ClearCounterRequested=").AppendLine(this.ClearCounterRequested.ToString());
            return sb.ToString();
        }
    }
}
