/*
 * Three clearing choices numbered 0 to 2, the last being a battery counter.
 */
namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    public enum ULoggerClearCounterAndMinMaxSwitchEnum
    {
        ClearCounter = 0,
        ClearMinMaxValues,
        ClearBatteryCounter
    }
}
