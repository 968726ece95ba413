/*
 * Bit flags that select any combination of six channels, joined with bitwise OR.
 */
using System;

namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    [Flags]
    public enum RSLoggerChannelsEnum
    {
        None = 0,
        Ch1 = 1 << 0,
        Ch2 = 1 << 1,
        Ch3 = 1 << 2,
        Ch4 = 1 << 3,
        Ch5 = 1 << 4,
        Ch6 = 1 << 5,
        /// <summary>
        /// Equals 63, with all six channel bits set.
        /// </summary>
        All = Ch1 | Ch2 | Ch3 | Ch4 | Ch5 | Ch6
    }
}
