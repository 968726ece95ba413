/*
 * ULogger service write request carrying a byte array for an address. It lists the EEPROM DigiSond
 * write request as a known derived type. The constructor accepts null data.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    [KnownType(typeof(WriteEEPROMDigiSondRequestData))]
    public class ULoggerServiceWriteRequestData : ULoggerRequestData
    {
        [DataMember]
        public UInt32 Address { get; set; }
        [DataMember]
        public byte[] Data { get; private set; }

        public ULoggerServiceWriteRequestData(UInt32 aAddress, byte[] aData)
        {
            this.Address = aAddress;
            this.Data = aData;
        }

        public override void Verify()
        {
            // Base checks run first, so their exceptions take precedence over the null Data check
            // below.
            base.Verify();

            if (Data == null)
                throw new ArgumentNullException("Data");
        }
    }
}
