/*
 * Base for Sgx sensor responses. It adds no members and lists six derived response types so the
 * data-contract serializer recognizes them when it deserializes.
 */
using System.Runtime.Serialization;


namespace Melvitia.CommService.Common.OperationThreads.SgxSensor
{
    [DataContract]
    [KnownType(typeof(SgxSensorPingResponseData))]
    [KnownType(typeof(SgxSensorReadConfResponseData))]
    [KnownType(typeof(SgxSensorReadRawDataResponseData))]
    [KnownType(typeof(SgxSensorServiceReadResponseData))]
    [KnownType(typeof(SgxSensorReadEEPROMDigiSondResponseData))]
    [KnownType(typeof(SgxSensorReadCurrentMeasuredDataResponseData))]
    public class SgxSensorResponseData : OpResponseData
    {
    }
}
