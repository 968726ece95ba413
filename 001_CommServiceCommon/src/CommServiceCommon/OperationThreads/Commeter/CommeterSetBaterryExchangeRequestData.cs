using System;
using System.Runtime.Serialization;
using System.Text;
using Melvitia.CommunicationLibraryCommon;
using Melvitia.StringUtils;

namespace Melvitia.CommService.Common.OperationThreads.Commeter
{
    /// <summary>
    /// Request data pro operaci DeviceSetBaterryExchangeOperation  (melvitia set baterry exchange).
    /// </summary>
    [DataContract]
    public class CommeterSetBaterryExchangeRequestData : CommeterRequestData
    {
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
        /// Base checks run first. WriteToRtcData is required only when WriteToRTCRequested is true.
        /// Otherwise it may be null and passes.
        /// </summary>
        public override void Verify()
        {
            base.Verify();

            if (this.WriteToRTCRequested && this.WriteToRtcData == null)
            {
                throw new ArgumentException("Flag WriteToRtc enabled, but WriteToRtcData is null.");
            }
        }

        public override string ToString()
        {
            var sb = new StringBuilder(base.ToString())
                .AppendLine("class " + nameof(CommeterSetBaterryExchangeRequestData) + ":")
                .Append("WriteToRTCRequested = ").AppendLine(this.WriteToRTCRequested.ToString())
                .AppendLine("member class " + nameof(this.WriteToRtcData) + " = ");
            // A null member is printed as "NULL", so building the dump never dereferences it.
            if (this.WriteToRtcData == null)
            {
                sb.AppendTextWithIndent("NULL");
            }
            else
            {
                sb.AppendTextWithIndent(this.WriteToRtcData.ToString());
            }

            return sb.ToString();
        }
    }
}
