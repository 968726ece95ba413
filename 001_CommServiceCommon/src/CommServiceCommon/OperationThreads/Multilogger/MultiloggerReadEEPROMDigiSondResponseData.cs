/*
 * Reply to an EEPROM DigiSond read, holding the input index and the settings bytes as received.
 * Neither value is checked, so the data may be null or of any length.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    [DataContract]
    public class MultiloggerReadEEPROMDigiSondResponseData : MultiloggerResponseData, IEEPROMDigiSondResponseData // 8.4.9       Read EEPROM DigiSond settings - 0xad
    {
        [DataMember]
        public byte InputIndex { get; private set; }

        [DataMember]
        public byte[] EEPROMDigiSondData { get; private set; }

        public MultiloggerReadEEPROMDigiSondResponseData(byte aInputIndex, byte[] aEEPROMDigiSondData) : base()
        {
            InputIndex = aInputIndex;
            EEPROMDigiSondData = aEEPROMDigiSondData;
        }
    }
}
