/*
 * Holds raw Sgx sensor bytes that must be exactly 0x18 (24) bytes long. The constructor throws
 * ArgumentNullException for null and ArgumentOutOfRangeException for any other length.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.SgxSensor
{
    [DataContract]
    public class SgxSensorReadRawDataResponseData : SgxSensorResponseData
    {
        [DataMember]
        public byte[] Data { get; private set; }

        public SgxSensorReadRawDataResponseData(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            if (data.Length != 0x18)
                throw new ArgumentOutOfRangeException("data");

            this.Data = data;
        }
    }
}
