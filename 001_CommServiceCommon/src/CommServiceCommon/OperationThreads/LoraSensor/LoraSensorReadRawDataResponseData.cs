using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.LoraSensor
{
    /// <summary>
    /// Response data for read raw data operation.
    /// </summary>
    [DataContract]
    public class LoraSensorReadRawDataResponseData : LoraSensorResponseData
    {
        /// <summary>
        /// Raw Data
        /// </summary>
        [DataMember]
        public byte[] Data { get; private set; }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="data"></param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public LoraSensorReadRawDataResponseData(byte[] data) : base()       
        {
            // Both null and any length other than 24 throw, so Data is never null once this
            // constructor returns.
            if (data == null)
            {
                 throw new ArgumentNullException(nameof(data));
            }
            if (data.Length != 24) //LoraSensor supported the hourly aggregated data with 2 bytes CRC.
            {
                throw new ArgumentOutOfRangeException(nameof(data));
            }

            this.Data = data;
        }
    }
}
