/*
 * Base response data for logger operations, adding nothing to the common response base. Its
 * KnownType list names the response subtypes that data-contract serialization accepts wherever a
 * response is declared as this base type; a subtype left off the list fails when sent that way.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]

    [KnownType(typeof(ULoggerPingResponseData))]
    [KnownType(typeof(ULoggerReadCurrentDevStatesResponseData))]
    [KnownType(typeof(ULoggerReadFromRtcResponseData))]
    [KnownType(typeof(ULoggerReadConfResponseData))]
    [KnownType(typeof(ULoggerReadDataMemoryResponseData))]
    [KnownType(typeof(ULoggerWriteConfResponseData))]
    [KnownType(typeof(ULoggerReadCurrentMeasuredDataResponseData))]
    [KnownType(typeof(ULoggerServiceReadResponseData))]
    [KnownType(typeof(ULoggerReadRawDataResponseData))]
    [KnownType(typeof(ULoggerLoginResponseData))]
    [KnownType(typeof(ULoggerKeepEditConfFromPcModeResponseData))]
    [KnownType(typeof(ULoggerReadEEPROMDigiSondResponseData))]
    public class ULoggerResponseData : OpResponseData
    { }
}
