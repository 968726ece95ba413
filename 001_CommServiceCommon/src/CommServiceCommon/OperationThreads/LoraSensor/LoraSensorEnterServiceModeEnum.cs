/*
 * Lists four service-mode choices, numbered 0 to 3 in declaration order.
 */
namespace Melvitia.CommService.Common.OperationThreads.LoraSensor
{
    public enum LoraSensorEnterServiceModeEnum
    {
        ServiceMode = 0,
        FlashMonitor,
        ModemTunel,
        Disable
    }
}
