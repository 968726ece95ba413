/*
 * Base request data for all logger operations, adding nothing to the secure-credentials request
 * base. The KnownType list lets data-contract serialization recognise each listed logger request
 * subtype when an instance travels typed as this base class. A new subtype must be added there to
 * serialize that way.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    [KnownType(typeof(ULoggerReadConfRequestData))]
    [KnownType(typeof(ULoggerWriteToRtcRequestData))]
    [KnownType(typeof(ULoggerKeepEditConfFromPcModeRequestData))]
    [KnownType(typeof(ULoggerReadCurrentMeasuredDataRequestData))]
    [KnownType(typeof(ULoggerDeactAlarmsRequestData))]
    [KnownType(typeof(ULoggerClearCounterAndMinMaxValuesRequestData))]
    [KnownType(typeof(ULoggerControlDeviceRequestData))]
    [KnownType(typeof(ULoggerServiceReadRequestData))]
    [KnownType(typeof(ULoggerEnterServiceModeRequestData))]
    [KnownType(typeof(ULoggerServiceWriteRequestData))]
    [KnownType(typeof(ULoggerFlashEraseRequestData))]
    [KnownType(typeof(ULoggerLoginRequestData))]
    [KnownType(typeof(ULoggerWriteConfRequestData))]
    public class ULoggerRequestData : OpRequestDataWithSecureCommCredentials
    { }
}
