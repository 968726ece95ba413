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
    public class CommeterRequestData : OpRequestData
    {
    }
}
