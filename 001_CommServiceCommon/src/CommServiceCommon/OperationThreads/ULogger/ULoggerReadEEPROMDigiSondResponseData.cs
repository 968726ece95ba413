/*
 * Exposes the inherited Data bytes unchanged through the EEPROM DigiSond interface.
 */
namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [System.Runtime.Serialization.DataContract]
    public class ULoggerReadEEPROMDigiSondResponseData : ULoggerServiceReadResponseData, IEEPROMDigiSondResponseData
    {
        public byte[] EEPROMDigiSondData { get { return Data; } }
    }
}
