/*
 * Base data contract for Multilogger operation responses. The KnownType list tells the
 * DataContractSerializer which concrete reply subclasses may appear where this base type is
 * declared.
 */
namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A reply subclass missing from this list fails to serialize or deserialize when passed as
    /// this base type.
    /// </summary>
    [DataContract]
    [KnownType(typeof(MultiloggerPingResponseData))]
    [KnownType(typeof(MultiloggerReadConfResponseData))]
    [KnownType(typeof(MultiloggerReadCurrentMeasuredDataResponseData))]
    [KnownType(typeof(MultiloggerReadDataMemoryResponseData))]
    [KnownType(typeof(MultiloggerWriteConfResponseData))]
    [KnownType(typeof(MultiloggerReadFromRtcResponseData))]
    [KnownType(typeof(MultiloggerReadCurrentDevStatesResponseData))]
    [KnownType(typeof(MultiloggerReadMinMaxTimeMarksResponseData))]
    [KnownType(typeof(MultiloggerReadEEPROMDigiSondResponseData))]
    [KnownType(typeof(MultiloggerKeepEditConfFromPcModeResponseData))]
    public class MultiloggerResponseData : OpResponseData
    {
    }
}
