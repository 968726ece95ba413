/*
 * Firmware version held as exactly four bytes; the constructor rejects null or any other length.
 */
using System;

namespace Melvitia.Types
{
    /// <summary>
    /// A 4-byte firmware version.
    /// </summary>
    public class FirmwareMelvitiaType
    {
        public FirmwareMelvitiaType(byte[] fwVerArr)
        {
            if (fwVerArr == null)
                throw new ArgumentNullException(nameof(fwVerArr));
            if (fwVerArr.Length != 4)
                throw new ArgumentOutOfRangeException(nameof(fwVerArr), "Firmware version must be 4 bytes.");
            // A copy, so later changes to the caller's array leave the version unchanged.
            Bytes = (byte[])fwVerArr.Clone();
        }

        public byte[] Bytes { get; private set; }
    }
}
