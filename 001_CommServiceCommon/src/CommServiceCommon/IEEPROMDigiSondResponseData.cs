/*
 * Exposes EEPROMDigiSondData as read-only raw bytes, with no setter.
 */
namespace Melvitia.CommService.Common
{
    public interface IEEPROMDigiSondResponseData
    {
        byte[] EEPROMDigiSondData { get; }
    }
}
