/*
 * Base type for the LoraSensor responses. Its KnownType list lets a DataContract serializer
 * rebuild the six listed subclasses from data typed as this base, so any new response type needs
 * an entry here.
 */
using System.Runtime.Serialization;
using Melvitia.Types;

namespace Melvitia.CommService.Common.OperationThreads.LoraSensor
{
    [DataContract]
    [KnownType(typeof(LoraSensorPingResponseData))]
    [KnownType(typeof(LoraSensorReadConfResponseData))]
    [KnownType(typeof(LoraSensorReadRawDataResponseData))]
    [KnownType(typeof(LoraSensorServiceReadResponseData))]
    [KnownType(typeof(LoraSensorReadEEPROMDigiSondResponseData))]
    [KnownType(typeof(LoraSensorReadCurrentMeasuredDataResponseData))]
    public class LoraSensorResponseData : OpResponseData
    {
        public LoraSensorResponseData() : base()
        {
        }
    }
}
