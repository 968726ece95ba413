using System.Runtime.Serialization;
using System.Text;

namespace Melvitia.CommService.Common.OperationThreads.Commeter
{
    /// <summary>
    /// Reprezentuje Request Data pro read conf operation u Commeter zaloven na operaci read conf multilogger.
    /// </summary>
    [DataContract]
    public class CommeterReadConfRequestData : CommeterRequestData
    {
        /// <summary>
        /// Příznak zda se vyčte i RTC.
        /// </summary>
        [DataMember]
        public bool ReadRTCRequested { get; set; }

        /// <summary>
        /// Appends this class's fields after the base description. It ends with an empty line that
        /// separates it from any text that follows.
        /// </summary>
        public override string ToString()
        {
            return new StringBuilder(base.ToString())
                .AppendLine("class CommeterReadConfRequestData:")
                .Append("ReadRTCRequested = ").AppendLine(this.ReadRTCRequested.ToString())
                .AppendLine()
                .ToString();
        }
    }
}
