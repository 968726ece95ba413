/*
 * Request to write a 16-byte block to the DigiSond EEPROM at an address made by adding one byte to
 * 0x8C000000; a part of 0x10, for example, gives the address 0x8C000010.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.LoraSensor
{
    /// <summary>
    /// Represents request data for write eeprom digisond operation.
    /// </summary>
    [DataContract]
    public class WriteEEPROMDigiSondRequestData : LoraSensorServiceWriteRequestData
    {
        public WriteEEPROMDigiSondRequestData(byte addressPart, byte[] aData) : base(0x8C000000u + addressPart, aData)
        {
        }

        public override void Verify()
        {
            base.Verify();

            // Base Verify throws first on null Data, so this length check never reads a null
            // array.
            if (Data.Length != 16)
            {
                throw new ArgumentOutOfRangeException(nameof(Data));
            }
        }
    }
}
