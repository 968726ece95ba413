using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.LoraSensor
{
    /// <summary>
    /// Request data for lora sensor write conf operation.
    /// </summary>
    [DataContract]
    public class LoraSensorWriteConfRequestData : LoraSensorRequestData
    {
        /// <summary>
        /// Conf data
        /// </summary>
        [DataMember]
        public byte[] ConfData { get; set; }

        public override void Verify()
        {
            base.Verify();

            // Configuration must be exactly 512 bytes. Null fails with the same exception as a
            // wrong length.
            if (ConfData == null || ConfData.Length != 512)
            {
                throw new ArgumentOutOfRangeException("Invalid length of Data property");
            }
        }
    }
}
