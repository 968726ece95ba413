/*
 * Extension helpers that build raw device frames for the tests. With overwrites bytes inside the
 * caller's array and returns that same array, so writes chain and also change every earlier
 * reference to it. The other helpers turn a slice, a float, a device time stamp or ASCII text into
 * bytes.
 */
using System;

namespace Melvitia.Tests
{
    /// <summary>
    /// Builds device frames for the tests.
    /// </summary>
    internal static class Frames
    {
        /// <summary>
        /// Writes in place rather than copying, so a later frame.With in a test also alters the
        /// bytes under objects already decoded from that frame.
        /// </summary>
        public static byte[] With(this byte[] frame, int offset, params byte[] bytes)
        {
            bytes.CopyTo(frame, offset);
            return frame;
        }

        /// <summary>
        /// Copies the first length bytes into a new array; a length above frame.Length makes
        /// Array.Copy throw.
        /// </summary>
        public static byte[] Prefix(this byte[] frame, int length)
        {
            var prefix = new byte[length];
            Array.Copy(frame, prefix, length);
            return prefix;
        }

        /// <summary>
        /// Uses the platform's byte order, which the decoders are expected to read back as the same
        /// float.
        /// </summary>
        public static byte[] Float(float value)
        {
            return BitConverter.GetBytes(value);
        }

        /// <summary>
        /// The devices' time stamp: little-endian seconds since 2000-01-01.
        /// </summary>
        public static byte[] Stamp(DateTime time)
        {
            // The cast to uint drops fractional seconds, so times built from whole seconds
            // round-trip exactly through the decoders.
            return BitConverter.GetBytes((uint)(time - new DateTime(2000, 1, 1)).TotalSeconds);
        }

        public static byte[] Ascii(string text)
        {
            return System.Text.Encoding.ASCII.GetBytes(text);
        }
    }
}
