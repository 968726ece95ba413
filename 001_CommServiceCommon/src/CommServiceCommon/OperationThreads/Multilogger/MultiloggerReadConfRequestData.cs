/*
 * Request to read a Multilogger configuration: a 256-bit mask selects the pages, and the
 * constructor sets both extra reads (device/PC time and device info) to true. The mask is checked
 * by Verify and again on every assignment to PagesMask.
 */
namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    using System;
    using System.Collections;
    using System.Runtime.Serialization;

    [DataContract]
    public class MultiloggerReadConfRequestData : MultiloggerRequestData
    {
        /// <summary>
        /// The backing field is the serialized member, so deserialization sets it without going
        /// through the property's check.
        /// </summary>
        [DataMember]
        BitArray pagesMask;

        public MultiloggerReadConfRequestData()
            : base()
        {
            this.ReadDevicePcTime = true;
            this.ReadDeviceInfoData = true;
        }

        public BitArray PagesMask
        {
            get
            {
                return pagesMask;
            }
            set
            {
                pagesMask = value;
                // Null or any length other than 256 throws here; for example, a 128-bit mask
                // fails.
                this.Verify();
            }
        }

        public override void Verify()
        {
            base.Verify();

            if (pagesMask == null || pagesMask.Length != 256)
            {
                throw new ArgumentOutOfRangeException("Invalid length of PagesMask");
            }
        }

        [DataMember]
        public bool ReadDevicePcTime
        {
            get;
            set;
        }

        [DataMember]
        public bool ReadDeviceInfoData
        {
            get;
            set;
        }
    }
}
