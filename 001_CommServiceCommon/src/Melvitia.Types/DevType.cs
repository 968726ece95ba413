/*
 * Device families; members take implicit values from 0 in declaration order, so inserting one
 * renumbers every later member.
 */
namespace Melvitia.Types
{
    public enum DevType
    {
        Conc,
        PwrParams2,
        MPJob,
        Ethernet,
        WebSensor,
        Log16,
        SMV6,
        LD,
        Multilogger,
        RSLogger,
        Commeter,
        XPort,
        ULogger,
        BootloaderTI,
        SgxSensor,
        LoraSensor,
        FlashMonitor,
        WebSensor2
    }
}
