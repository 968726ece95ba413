/*
 * Firmware upgrade request carrying a bootloader image, a main firmware image, a boolean mask for
 * each, and a block of reset vectors. Verify both supplies a default for the reset vectors and
 * enforces the fixed sizes, so it has to run before the arrays are used.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.MspBootloader
{
    [DataContract]
    public class MspBootloaderUpgradeFWRequestData : MspBootloaderRequestData
    {
        [DataMember]
        public byte[] ResetVectors { get; set; }

        [DataMember]
        public byte[] BslFw { get; set; }

        [DataMember]
        public bool[] BslFwMask { get; set; }

        [DataMember]
        public byte[] Fw { get; set; }

        [DataMember]
        public bool[] FwMask { get; set; }

        /// <summary>
        /// The null checks come before the length checks, so a missing array raises
        /// ArgumentNullException instead of failing on .Length.
        /// </summary>
        public override void Verify()
        {
            if (ResetVectors == null)
            {
                // A missing block is replaced by 32 bytes of 0xFF, which then passes the length
                // check below. This is the only member Verify changes.
                ResetVectors = new byte[32];
                for (int i = 0; i < 32; i++)
                    ResetVectors[i] = 0xFF;
            }

            if (BslFw == null)
                throw new ArgumentNullException(nameof(BslFw), $"{nameof(BslFw)} must not be null.");
            if (BslFwMask == null)
                throw new ArgumentNullException(nameof(BslFwMask), $"{nameof(BslFwMask)} must not be null.");
            if (Fw == null)
                throw new ArgumentNullException(nameof(Fw), $"{nameof(Fw)} must not be null.");
            if (FwMask == null)
                throw new ArgumentNullException(nameof(FwMask), $"{nameof(FwMask)} must not be null.");

            if (ResetVectors.Length != 32)
                throw new ArgumentOutOfRangeException(nameof(ResetVectors));
            // Each image and its mask must both be exactly 294912 bytes (0x48000).
            if (BslFw.Length != 294912)
                throw new ArgumentOutOfRangeException(nameof(BslFw));
            if (BslFwMask.Length != 294912)
                throw new ArgumentOutOfRangeException(nameof(BslFwMask));
            if (Fw.Length != 294912)
                throw new ArgumentOutOfRangeException(nameof(Fw));
            if (FwMask.Length != 294912)
                throw new ArgumentOutOfRangeException(nameof(FwMask));
        }
    }
}
