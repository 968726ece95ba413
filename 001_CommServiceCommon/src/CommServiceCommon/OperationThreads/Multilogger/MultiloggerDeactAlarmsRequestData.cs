/*
 * Data-contract request that holds a deactivation switch and a PIN; Verify runs the base checks
 * and then limits the PIN.
 */
namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class MultiloggerDeactAlarmsRequestData : MultiloggerRequestData
    {
        [DataMember]
        public MultiloggerDeactAlarmSwitchEnum Switch
        {
            get;
            set;
        }

        [DataMember]
        public ushort Pin
        {
            get;
            set;
        }

        public override void Verify()
        {
            base.Verify();

            // Pin is unsigned, so this bounds it to 0..9999, four decimal digits; 10000 throws.
            if (Pin > 9999)
            {
                throw new ArgumentOutOfRangeException("Pin");
            }
        }
    }
}
