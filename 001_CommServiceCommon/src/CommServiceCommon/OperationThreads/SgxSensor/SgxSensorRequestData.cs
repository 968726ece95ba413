/*
 * Base for Sgx sensor requests. It adds no members and lists six derived request types, including
 * WriteEEPROMDigiSondRequestData, so data-contract serialization can resolve them.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.SgxSensor
{
    [DataContract]
    [KnownType(typeof(SgxSensorWriteConfRequestData))]
    [KnownType(typeof (SgxSensorEnterServiceModeRequestData))]
    [KnownType(typeof(SgxSensorReadConfRequestData))]
    [KnownType(typeof(SgxSensorServiceReadRequestData))]
    [KnownType(typeof(SgxSensorServiceWriteRequestData))]
    [KnownType(typeof(WriteEEPROMDigiSondRequestData))]
    public class SgxSensorRequestData : OpRequestData
    {
    }
}
