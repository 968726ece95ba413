/*
 * Five flash regions that can be chosen for erasing, numbered 0 to 4 in order.
 */
namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    public enum ULoggerFlashErasePartEnum
    {
        SWpart = 0,
        deviceLog,
        JSONBuffer,
        deviceLogFW114,
        operationData
    }
}
