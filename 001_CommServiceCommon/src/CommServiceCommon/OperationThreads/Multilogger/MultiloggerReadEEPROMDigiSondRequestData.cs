/*
 * Request to read the DigiSond EEPROM settings of one input, whose index is fixed at construction
 * and cannot be changed afterwards.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    [DataContract]
    public class MultiloggerReadEEPROMDigiSondRequestData : MultiloggerRequestData // 8.4.9       Read EEPROM DigiSond settings - 0xad
    {
        [DataMember]
        public byte InputIndex { get; private set; }

        public MultiloggerReadEEPROMDigiSondRequestData(byte aInputIndex) : base()
        {
            InputIndex = aInputIndex;
        }

        /// <summary>
        /// Runs the base checks first, then allows input indices 0 to 3 only.
        /// </summary>
        public override void Verify()
        {
            base.Verify();

            if (InputIndex > 3)
                throw new ArgumentOutOfRangeException(nameof(InputIndex));
        }
    }
}
