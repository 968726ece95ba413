using System.Runtime.Serialization;
using Melvitia.CommunicationLibraryCommon;

namespace Melvitia.CommService.Common.OperationThreads.Commeter
{
    /// <summary>
    /// Reprezentuje základní třídu pro requesty
    /// </summary>
    [DataContract]
    [KnownType(typeof(CommeterWriteRTCRequestData))]
    [KnownType(typeof(CommeterReadConfRequestData))]
    [KnownType(typeof(CommeterWriteConfRequestData))]
    [KnownType(typeof(CommeterSetBaterryExchangeRequestData))]
    public class CommeterRequestData : OpRequestData
    {
    }
}
