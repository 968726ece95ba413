/*
 * Four service-mode choices numbered 0 to 3, matching the LoRa sensor's members.
 */
namespace Melvitia.CommService.Common.OperationThreads.SgxSensor
{
    public enum SgxSensorEnterServiceModeEnum
    {
        ServiceMode = 0,
        FlashMonitor,
        ModemTunel,
        Disable
    }
}
