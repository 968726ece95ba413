/*
 * Sgx sensor request that carries the chosen service mode as a serialized enum value.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.SgxSensor
{
    [DataContract]
    public class SgxSensorEnterServiceModeRequestData : SgxSensorRequestData
    {
        [DataMember]
        public SgxSensorEnterServiceModeEnum Mode { get; set; }
    }
}
