namespace Melvitia.CommService.Common.OperationThreads.SgxSensor
{
    public class SgxSensorReadEEPROMDigiSondResponseData : SgxSensorServiceReadResponseData, IEEPROMDigiSondResponseData
    {
        public byte[] EEPROMDigiSondData { get { return Data; } }
    }
}
