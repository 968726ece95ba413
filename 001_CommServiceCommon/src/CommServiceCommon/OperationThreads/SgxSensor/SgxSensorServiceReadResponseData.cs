/*
 * Carries the bytes of an Sgx sensor service read in a public, serialized field.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.SgxSensor
{
    [DataContract]
    public class SgxSensorServiceReadResponseData : SgxSensorResponseData
    {
        [DataMember]
        public byte[] Data;
    }
}
