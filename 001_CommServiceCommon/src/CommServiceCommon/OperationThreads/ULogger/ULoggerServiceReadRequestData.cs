/*
 * ULogger service read request: NumPages pages starting at Address.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerServiceReadRequestData : ULoggerRequestData
    {
        [DataMember]
        public UInt32 Address { get; set; }

        [DataMember]
        public UInt16 NumPages { get; set; }

        public override void Verify()
        {
            // For an unsigned count, this rejects only zero.
            if (NumPages < 1)
                throw new ArgumentOutOfRangeException("NumPages", "NumPages must be greater then 0x00");
        }
    }
}
