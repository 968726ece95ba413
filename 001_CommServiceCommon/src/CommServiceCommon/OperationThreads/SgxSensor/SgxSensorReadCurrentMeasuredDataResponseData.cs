/*
 * Wraps the raw bytes of current measured data from an Sgx sensor. The constructor rejects null
 * but accepts any length, and Data cannot be reassigned from outside the class.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.SgxSensor
{
    [DataContract]
    public class SgxSensorReadCurrentMeasuredDataResponseData : SgxSensorResponseData, IReadCurrentMeasuredResponseData
    { 
        public SgxSensorReadCurrentMeasuredDataResponseData(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException();

            Data = data;
        }

        [DataMember]
        public byte[] Data { get; private set; }
    }
}
