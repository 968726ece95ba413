/*
 * Read-only bundle of raw ConfData, DeviceInfoData and FwVerArr bytes, plus IRtcBasic state.
 */
namespace Melvitia.CommService.Common
{
    public interface IReadConfResponseData
    {
        byte[] ConfData { get; }
        byte[] DeviceInfoData { get; }
        IRtcBasic RtcBasic { get; }
        byte[] FwVerArr { get; }
    }
}
