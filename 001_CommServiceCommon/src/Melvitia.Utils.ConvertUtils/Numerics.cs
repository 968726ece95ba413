using System;

namespace Melvitia.Utils.ConvertUtils
{
    public static class Numerics
    {
        /// <summary>
        /// Serial number stored as 4 packed-BCD bytes, most significant digits first (8 digits).
        /// </summary>
        public static int BcdSnToInt(this byte[] data, int offset)
        {
            int result = 0;
            for (int i = 0; i < 4; i++)
                result = result * 100 + data[offset + i].BcdToInt();
            return result;
        }

        /// <summary>
        /// One packed-BCD byte to 0..99.
        /// </summary>
        public static int BcdToInt(this byte b)
        {
            int hi = b >> 4;
            int lo = b & 0x0F;
            if (hi > 9 || lo > 9)
                throw new ArgumentOutOfRangeException(nameof(b), string.Format("0x{0:X2} is not a packed BCD byte.", b));
            return hi * 10 + lo;
        }
    }
}
