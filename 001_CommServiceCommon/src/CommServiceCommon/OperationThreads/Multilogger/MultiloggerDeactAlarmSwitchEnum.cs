/*
 * Two alarm deactivation choices: Mute is 0 and EraseAlarmsMem is 1.
 */
namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    public enum MultiloggerDeactAlarmSwitchEnum
    {
        Mute = 0,
        EraseAlarmsMem,
    }
}
