/*
 * Three clearing choices numbered 0 to 2: counter, min/max values and alarm indication.
 */
namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    public enum RSLoggerClearCounterMinMaxAlarmIndicationSwitchEnum
    {
        ClearCounter = 0,
        ClearMinMaxValues,
        ClearAlarmIndication
    }
}
