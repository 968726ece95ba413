/*
 * Holds raw ULogger bytes that must be exactly 0x28 (40) long. The constructor throws
 * ArgumentNullException for null and ArgumentOutOfRangeException for any other length.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerReadRawDataResponseData : ULoggerResponseData
    {
        [DataMember]
        public byte[] Data { get; private set; }

        public ULoggerReadRawDataResponseData(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            if (data.Length != 0x28)
                throw new ArgumentOutOfRangeException("data");

            this.Data = data;
        }
    }
}
