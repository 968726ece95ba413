/*
 * Two clearing choices: ClearCounter is 0 and ClearMinMaxValues is 1.
 */
namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    public enum MultiloggerClearCounterAndMinMaxSwitchEnum
    {
        ClearCounter = 0,
        ClearMinMaxValues,
    }
}
