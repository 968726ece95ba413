/*
 * Request data that names, through one WhatToClear enum value, which counter, min/max or alarm
 * indication to clear, and is serialized as a data contract.
 */
using System.Runtime.Serialization;
using System.Text;

namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    [DataContract]
    public class RSLoggerClearCounterMinMaxAlarmIndicationRequestData : RSLoggerRequestData
    {
        [DataMember]
        public RSLoggerClearCounterMinMaxAlarmIndicationSwitchEnum WhatToClear { get; set; }

        public override string ToString()
        {
            // Starts from the base text, so base fields print first, then a class header, the
            // WhatToClear value and a blank line.
            StringBuilder rtr = new StringBuilder(base.ToString())
                .AppendLine("class RSLoggerClearCounterMinMaxAlarmIndicationRequestData:")
                .Append("WhatToClear = ").AppendLine(WhatToClear.ToString())
                .AppendLine();

            return rtr.ToString();
        }
    }
}
