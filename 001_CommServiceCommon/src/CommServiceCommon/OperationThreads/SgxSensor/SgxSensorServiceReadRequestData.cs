/*
 * Service read request for one address; its Verify performs no checks and skips base checks.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.SgxSensor
{
    [DataContract]
    public class SgxSensorServiceReadRequestData : SgxSensorRequestData
    {
        [DataMember]
        public uint Address { get; set; }

        public override void Verify()
        {
        }
    }
}
