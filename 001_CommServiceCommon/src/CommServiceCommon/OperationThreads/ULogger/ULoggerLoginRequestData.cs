/*
 * Serializable login request that adds no fields to the common logger request data.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerLoginRequestData : ULoggerRequestData
    { }
}
