/*
 * Three service-mode entry choices numbered 0 to 2, with no Disable member.
 */
namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    public enum ULoggerEnterServiceModeEnum
    {
        ServiceMode = 0,
        MspBootloader,
        ModemTunel
    }
}
