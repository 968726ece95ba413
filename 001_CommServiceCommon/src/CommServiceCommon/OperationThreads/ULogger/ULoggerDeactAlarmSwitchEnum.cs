/*
 * Alarm deactivation choices: LED and acoustic outputs (0), alarm memory (1) or Both (2).
 */
namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    public enum ULoggerDeactAlarmSwitchEnum
    {
        DeactLedAkustAlarmOut = 0,
        EraseAlarmsMem,
        Both
    }
}
