/*
 * Request to write the DigiSond EEPROM settings of one input. The index and data are fixed at
 * construction and checked in Verify.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    [DataContract]
    public class MultiloggerWriteEEPROMDigiSondRequestData : MultiloggerRequestData // 8.4.10      Write EEPROM DigiSond settings - 0xae
    {
        [DataMember]
        public byte InputIndex { get; private set; }

        [DataMember]
        public byte[] Data { get; private set; }

        public MultiloggerWriteEEPROMDigiSondRequestData(byte aInputIndex, byte[] aData) : base()
        {
            InputIndex = aInputIndex;
            Data = aData;
        }

        /// <summary>
        /// After the base checks, the index must be 0 to 3 and the data exactly 20 bytes. Null data
        /// is reported separately, before the length test.
        /// </summary>
        public override void Verify()
        {
            base.Verify();

            if (InputIndex > 3)
                throw new ArgumentOutOfRangeException(nameof(InputIndex));
            if (Data == null)
                throw new ArgumentNullException(nameof(Data));
            if (Data.Length != 20)
                throw new ArgumentOutOfRangeException(nameof(Data));
        }
    }
}
