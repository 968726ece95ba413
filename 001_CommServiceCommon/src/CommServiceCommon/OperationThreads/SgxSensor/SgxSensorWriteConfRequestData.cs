/*
 * Configuration write request whose Verify accepts ConfData only when it is exactly 0x200 (512)
 * bytes, throwing the same exception for null and wrong length.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.SgxSensor
{
    [DataContract]
    public class SgxSensorWriteConfRequestData : SgxSensorRequestData
    {
        [DataMember]
        public byte[] ConfData { get; set; }

        public override void Verify()
        {
            base.Verify();

            if (ConfData == null || ConfData.Length != 0x200)
                throw new ArgumentOutOfRangeException("Invalid length of Data property");
        }
    }
}
