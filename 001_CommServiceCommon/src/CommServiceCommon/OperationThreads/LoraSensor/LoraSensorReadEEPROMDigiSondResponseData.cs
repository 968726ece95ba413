namespace Melvitia.CommService.Common.OperationThreads.LoraSensor
{
    /// <summary>
    /// Represents response data for read eeprom digisond operation
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class LoraSensorReadEEPROMDigiSondResponseData : LoraSensorServiceReadResponseData, IEEPROMDigiSondResponseData
    {
        /// <summary>
        /// Not marked DataMember; it only exposes the inherited Data under another name.
        /// </summary>
        public byte[] EEPROMDigiSondData
        {
            get { return this.Data; }
        }
    }
}
