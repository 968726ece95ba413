/*
 * SGX request that writes 16 bytes at 0x8C000000 plus a one-byte offset, so addresses span
 * 0x8C000000 to 0x8C0000FF.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.SgxSensor
{
    [DataContract]
    public class WriteEEPROMDigiSondRequestData : SgxSensorServiceWriteRequestData
    {
        public WriteEEPROMDigiSondRequestData(byte addressPart, byte[] aData)
            : base(0x8C000000u + addressPart, aData)
        { }

        public override void Verify()
        {
            base.Verify();

            // base.Verify has already rejected null Data, so reading Length here is safe.
            if (Data.Length != 0x10)
                throw new ArgumentOutOfRangeException("Data");
        }
    }
}
