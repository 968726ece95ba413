using System;
using System.Runtime.Serialization;
using System.Text;
using Melvitia.CommunicationLibraryCommon;
using Melvitia.StringUtils;

namespace Melvitia.CommService.Common.OperationThreads.Commeter
{
    /// <summary>
    /// Reprezentuje Request Data pro write conf operation.
    /// </summary>
    [DataContract]
    public class CommeterWriteConfRequestData : CommeterRequestData
    {
        /// <summary>
        /// Zda vycist i data.
        /// </summary>
        [DataMember]
        public bool ReadMeasuredDataRequested { get; set; }

        /// <summary>
        /// Zda vymazat i data.
        /// </summary>
        [DataMember]
        public bool DeleteMeasuredDataRequested { get; set; }

        /// <summary>
        /// Zda se maji zapisovat i read-only data.
        /// </summary>
        [DataMember]
        public bool AllowWriteToReadOnlyArea { get; set; }

        /// <summary>
        /// Zapisovaná konfigurace.
        /// </summary>
        [DataMember]
        public byte[] ConfData { get; set; }

        /// <summary>
        /// Příznak jestli se mají nastavit RTC data.
        /// </summary>
        [DataMember]
        public bool WriteToRTCRequested { get; set; }

        /// <summary>
        /// RTC data, která se nastaví do RTC, pokud je writeToRtc true.
        /// </summary>
        [DataMember]
        public CommeterWriteRTCRequestData WriteToRtcData { get; set; }

        /// <summary>
        /// Base checks run first. ConfData must be exactly 256 bytes, and null fails with the same
        /// exception as a wrong length.
        /// </summary>
        public override void Verify()
        {
            base.Verify();

            if (this.ConfData == null || this.ConfData.Length != 256)
            {
                throw new ArgumentOutOfRangeException("Invalid length of Data property");
            }

            // The RTC payload is required only when the flag is set; its own contents are not
            // verified here.
            if (this.WriteToRTCRequested && this.WriteToRtcData == null)
            {
                throw new ArgumentException("Flag WriteToRtc enabled, but WriteToRtcData is null.");
            }
        }

        /// <summary>
        /// Appends to the base text. A null ConfData or WriteToRtcData prints "NULL", so partly
        /// built requests can still be logged.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder(base.ToString())
                .AppendLine("class CommeterWriteConfRequestData:")
                .Append("ReadMeasuredDataRequested = ").AppendLine(this.ReadMeasuredDataRequested.ToString())
                .Append("DeleteMeasuredDataRequested = ").AppendLine(this.DeleteMeasuredDataRequested.ToString())
                .Append("AllowWriteToReadOnlyArea = ").AppendLine(this.AllowWriteToReadOnlyArea.ToString())
                .AppendLine("ConfData = ")
                .AppendLine(this.ConfData == null ? "NULL" : StringHelper.DataToNiceString(this.ConfData))
                .Append("WriteToRTCRequested = ").AppendLine(this.WriteToRTCRequested.ToString())
                .AppendLine("member class " + nameof(this.WriteToRtcData) + " = ");
            if (this.WriteToRtcData == null)
            {
                sb.AppendTextWithIndent("NULL");
            }
            else
            {
                // The nested request's text is indented so it reads as a child block within this
                // one.
                sb.AppendTextWithIndent(this.WriteToRtcData.ToString());
            }

            return sb.ToString();
        }
    }
}
