using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.LoraSensor
{
    /// <summary>
    /// Represents request data for write operation (int serviceMode)
    /// </summary>
    [DataContract]
    [KnownType(typeof(WriteEEPROMDigiSondRequestData))]
    public class LoraSensorServiceWriteRequestData : LoraSensorRequestData
    {
        /// <summary>
        /// Adresa pro zápis.
        /// </summary>
        [DataMember]
        public uint Address { get; set; }

        /// <summary>
        /// Gets or sets data for write operation.
        /// </summary>
        [DataMember]
        public byte[] Data { get; private set; }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="aAddress"></param>
        /// <param name="aData"></param>
        public LoraSensorServiceWriteRequestData(uint aAddress, byte[] aData)
        {
            // The constructor stores the arguments as given. A null aData is accepted here and is
            // rejected only later by Verify.
            Address = aAddress;
            Data = aData;
        }

        /// <summary>
        /// Base checks run first, then Data must be non-null. An empty array passes.
        /// </summary>
        public override void Verify()
        {
            base.Verify();

            if (Data == null)
            {
                throw new ArgumentNullException(nameof(Data));
            }
        }
    }
}
