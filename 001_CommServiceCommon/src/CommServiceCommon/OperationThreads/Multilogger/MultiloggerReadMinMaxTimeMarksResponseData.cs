/*
 * Reply to a min/max time-marks read, kept as raw bytes. Null is rejected, but no length is
 * checked.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    [DataContract]
    public class MultiloggerReadMinMaxTimeMarksResponseData : MultiloggerResponseData
    {
        [DataMember]
        public byte[] data { get; private set; }

        public MultiloggerReadMinMaxTimeMarksResponseData(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException();
            this.data = data;
        }
    }
}
