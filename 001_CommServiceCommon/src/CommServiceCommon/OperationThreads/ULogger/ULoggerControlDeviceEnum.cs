/*
 * Four device control actions, numbered 0 to 3 in declaration order.
 */
namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    public enum ULoggerControlDeviceEnum
    {
        SwitchOn = 0,
        SwitchOff,
        SendTestEmail,
        InitModem
    }
}
