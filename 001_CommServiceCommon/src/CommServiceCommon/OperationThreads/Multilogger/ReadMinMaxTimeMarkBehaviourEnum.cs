/*
 * Chooses whether only time marks (0) or time marks with min/max values (1) are read.
 */
namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    public enum ReadMinMaxTimeMarkBehaviourEnum
    {
        OnlyTimes = 0,
        TimesAndMinMaxValues,
    }
}
