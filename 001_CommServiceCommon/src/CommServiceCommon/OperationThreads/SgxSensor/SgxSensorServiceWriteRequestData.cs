/*
 * Service write request holding an address and a byte payload. The KnownType attribute lets
 * data-contract serialization accept the WriteEEPROMDigiSondRequestData subtype where this type is
 * expected.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.SgxSensor
{
    [DataContract]
    [KnownType(typeof(WriteEEPROMDigiSondRequestData))]
    public class SgxSensorServiceWriteRequestData : SgxSensorRequestData
    {
        [DataMember]
        public uint Address { get; set; }
        [DataMember]
        public byte[] Data { get; private set; }

        public SgxSensorServiceWriteRequestData(uint aAddress, byte[] aData)
        {
            this.Address = aAddress;
            this.Data = aData;
        }

        /// <summary>
        /// Base checks run first, then a null payload is rejected; any length rules are left to
        /// subclasses.
        /// </summary>
        public override void Verify()
        {
            base.Verify();

            if (Data == null)
                throw new ArgumentNullException("Data");
        }
    }
}
