/*
 * Keeps the raw current-measured-data reply unparsed. Only null is rejected; unlike ComputeValues
 * in the decoded class, no 213-byte length is enforced here.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    [DataContract]
    public class MultiloggerReadCurrentMeasuredDataResponseData : MultiloggerResponseData, IReadCurrentMeasuredResponseData // 8.4.7       Read current measured data values - 0x71
    {
        [DataMember]
        public byte[] data { get; private set; }

        public MultiloggerReadCurrentMeasuredDataResponseData(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException();
            this.data = data;
        }
    }
}
