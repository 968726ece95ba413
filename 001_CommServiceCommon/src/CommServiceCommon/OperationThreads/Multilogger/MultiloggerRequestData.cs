/*
 * Base data contract for Multilogger operation requests. The KnownType list tells the
 * DataContractSerializer which concrete request subclasses may appear where this base type is
 * declared.
 */
namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A request subclass missing from this list fails to serialize or deserialize when passed as
    /// this base type.
    /// </summary>
    [DataContract]
    [KnownType(typeof(MultiloggerReadConfRequestData))]
    [KnownType(typeof(MultiloggerKeepEditConfFromPcModeRequestData))]
    [KnownType(typeof(MultiloggerWriteToRtcRequestData))]
    [KnownType(typeof(MultiloggerClearCounterAndMinMaxValuesRequestData))]
    [KnownType(typeof(MultiloggerDeactAlarmsRequestData))]
    [KnownType(typeof(MultiloggerReadMinMaxTimeMarksRequestData))]
    [KnownType(typeof(MultiloggerSetSupplyRegistersRequestData))]
    [KnownType(typeof(MultiloggerReadEEPROMDigiSondRequestData))]
    [KnownType(typeof(MultiloggerWriteEEPROMDigiSondRequestData))]
    [KnownType(typeof(MultiloggerWriteConfRequestData))]
    public class MultiloggerRequestData : OpRequestData
    {
    }
}
