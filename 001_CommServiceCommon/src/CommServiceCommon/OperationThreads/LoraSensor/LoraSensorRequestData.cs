/*
 * Base type for the LoraSensor requests. Its KnownType list lets a DataContract serializer rebuild
 * each of the six listed subclasses from data typed as this base, so any new subclass must be
 * added here as well.
 */
using System.Runtime.Serialization;
using Melvitia.Types;

namespace Melvitia.CommService.Common.OperationThreads.LoraSensor
{
    [DataContract]
    [KnownType(typeof(LoraSensorWriteConfRequestData))]
    [KnownType(typeof(LoraSensorEnterServiceModeRequestData))]
    [KnownType(typeof(LoraSensorReadConfRequestData))]
    [KnownType(typeof(LoraSensorServiceReadRequestData))]
    [KnownType(typeof(LoraSensorServiceWriteRequestData))]
    [KnownType(typeof(WriteEEPROMDigiSondRequestData))]
    public class LoraSensorRequestData : OpRequestData
    {
        public LoraSensorRequestData() : base()
        {
        }
    }
}
