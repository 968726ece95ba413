/*
 * Serializable request to deactivate logger alarms, chosen by Switch, with a Pin that Verify
 * range-checks after the base checks.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerDeactAlarmsRequestData : ULoggerRequestData
    {
        #region Properties

        [DataMember]
        public ULoggerDeactAlarmSwitchEnum Switch { get; set; }

        [DataMember]
        public ushort Pin { get; set; }

        #endregion Properties

        public override void Verify()
        {
            base.Verify();

            // Allowed Pins are 0 to 9999; 10000 and above throw.
            if (Pin > 9999)
            {
                throw new ArgumentOutOfRangeException("Pin");
            }
        }
    }
}
