/*
 * Read-only ping reply: serial number, description text and Kind code.
 */
namespace Melvitia.CommService.Common
{
    public interface IPingResponseData
    {
        int SerialNumber { get; }
        string DeviceDescription { get; }
        ushort Kind { get; }
    }
}
