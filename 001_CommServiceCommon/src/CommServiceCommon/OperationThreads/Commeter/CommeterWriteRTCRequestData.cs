using System;
using System.Runtime.Serialization;
using System.Text;
using Melvitia.CommunicationLibraryCommon;

namespace Melvitia.CommService.Common.OperationThreads.Commeter
{
    /// <summary>
    /// Reprezentuje Request Data pro write RTC operation.
    /// </summary>
    [DataContract]
    public class CommeterWriteRTCRequestData : CommeterRequestData, IWriteRtcBasic
    {
        /// <summary>
        /// Datum a cas, ktere se ma nastavit do RTC zarizeni
        /// </summary>
        [DataMember]
        public DateTime DtDevice { get; set; }

        /// <summary>
        /// Datum a cas, ktere se ma nastavit do RTC zarizeni (pripadne po provedeni Writeu)
        /// </summary>
        [DataMember]
        public DateTime DtCommService { get; set; }

        /// <summary>
        /// Appends both timestamps after the base description. DateTime.ToString() formats them
        /// with the current culture, so the text varies by machine settings.
        /// </summary>
        public override string ToString()
        {
            return new StringBuilder(base.ToString())
                .AppendLine("class CommeterWriteRTCRequestData:")
                .Append("DtDevice = ").AppendLine(this.DtDevice.ToString())
                .Append("DtCommService").AppendLine(this.DtCommService.ToString())
                .ToString();
        }
    }
}
