/*
 * Common base for RS logger responses. It adds no members and lists seven derived response types
 * so the data-contract serializer can resolve them when it deserializes.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    [DataContract]
    [KnownType(typeof(RSLoggerPingResponseData))]
    [KnownType(typeof(RSLoggerReadCurrentDevStatesResponseData))]
    [KnownType(typeof(RSLoggerReadConfResponseData))]
    [KnownType(typeof(RSLoggerReadDataMemoryResponseData))]
    [KnownType(typeof(RSLoggerReadRTCResponseData))]
    [KnownType(typeof(RSLoggerWriteConfResponseData))]
    [KnownType(typeof(RSLoggerReadCurrentMeasuredDataResponseData))]
    public class RSLoggerResponseData : OpResponseData
    {
    }
}
