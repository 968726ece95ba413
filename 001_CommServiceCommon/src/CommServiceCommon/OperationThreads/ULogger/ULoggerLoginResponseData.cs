/*
 * Serializable login response holding a single LogUser byte.
 */
using Melvitia.StringUtils;
using System.Runtime.Serialization;
using System.Text;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerLoginResponseData : ULoggerResponseData
    {
        #region Properties

        [DataMember]
        public byte LogUser { get; set; }

        #endregion Properties

        /// <summary>
        /// Builds a one-line debug dump of LogUser through the shared debug formatter.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(StringHelper.DbgFmtEx(LogUser, "LogUser"));
            return sb.ToString();
        }
    }
}
