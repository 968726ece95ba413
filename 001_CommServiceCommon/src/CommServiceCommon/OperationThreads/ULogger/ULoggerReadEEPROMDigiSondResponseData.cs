namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    public class ULoggerReadEEPROMDigiSondResponseData : ULoggerServiceReadResponseData, IEEPROMDigiSondResponseData
    {
        public byte[] EEPROMDigiSondData { get { return Data; } }
    }
}
