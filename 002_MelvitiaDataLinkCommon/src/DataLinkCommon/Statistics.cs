/*
 * Records the local time at which SetStartDt was called, which Diag shows as the last service
 * start.
 */
using System;

namespace Melvitia.DataLinkCommon
{
    public static class  Statistics
    {
        public static DateTime StartDt { get; private set; }

        public static void SetStartDt()
        {
            StartDt = DateTime.Now;
        }
    }
}
