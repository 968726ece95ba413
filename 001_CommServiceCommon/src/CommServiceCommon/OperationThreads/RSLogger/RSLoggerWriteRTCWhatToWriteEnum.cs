/*
 * Chooses what an RTC write sets: date-time (0), delayed start (1) or Both (2).
 */
namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    

    public enum RSLoggerWriteRTCWhatToWriteEnum
    {
        DateTime = 0,
        DelayedStart,
        Both
    }
}
