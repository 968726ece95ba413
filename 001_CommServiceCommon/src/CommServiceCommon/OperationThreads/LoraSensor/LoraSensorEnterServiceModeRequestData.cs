/*
 * Serialized request to put a LoraSensor device into service mode; the chosen Mode is the only
 * member it adds to the base request.
 */
using System.Runtime.Serialization;
using Melvitia.Types;

namespace Melvitia.CommService.Common.OperationThreads.LoraSensor
{
    /// <summary>
    /// 9.3.1. Enter Service Mode - 0x35
    /// </summary>
    [DataContract]
    public class LoraSensorEnterServiceModeRequestData : LoraSensorRequestData
    {
        [DataMember]
        public LoraSensorEnterServiceModeEnum Mode { get; set; }

        public LoraSensorEnterServiceModeRequestData() : base()
        {
        }
    }
}
