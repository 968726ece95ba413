using System.Runtime.Serialization;
using Melvitia.CommunicationLibraryCommon;

namespace Melvitia.CommService.Common.OperationThreads.Commeter
{
    /// <summary>
    /// Reprezentuje základní třídu pro response
    /// </summary>
    [DataContract]
    [KnownType(typeof(CommeterPingResponseData))]
    [KnownType(typeof(CommeterReadRTCResponseData))]
    [KnownType(typeof(CommeterReadConfResponseData))]
    [KnownType(typeof(CommeterReadDataMemoryResponseData))]
    [KnownType(typeof(CommeterWriteConfResponseData))]
    [KnownType(typeof(CommeterReadCurrentDevStatesResponseData))]
    public class CommeterResponseData : OpResponseData
    {
    }
}
