using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.LoraSensor
{
    /// <summary>
    /// Represents data for read current measured data(lora) operation.
    /// </summary>
    [DataContract]
    public class LoraSensorReadCurrentMeasuredDataResponseData : LoraSensorResponseData, IReadCurrentMeasuredResponseData
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="data">current measured data</param>
        public LoraSensorReadCurrentMeasuredDataResponseData(byte[] data)
        {
            // Only null is rejected, so any length, including an empty array, is accepted and
            // stored by reference.
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            Data = data;
        }

        /// <summary>
        /// Gets current measured data.
        /// </summary>
        [DataMember]
        public byte[] Data { get; private set; }
    }
}
