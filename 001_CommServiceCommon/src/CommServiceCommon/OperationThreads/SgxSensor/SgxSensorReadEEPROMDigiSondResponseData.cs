/*
 * Exposes the inherited raw Data bytes of a service read response as EEPROM DigiSond data.
 */
namespace Melvitia.CommService.Common.OperationThreads.SgxSensor
{
    [System.Runtime.Serialization.DataContract]
    public class SgxSensorReadEEPROMDigiSondResponseData : SgxSensorServiceReadResponseData, IEEPROMDigiSondResponseData
    {
        public byte[] EEPROMDigiSondData { get { return Data; } }
    }
}
