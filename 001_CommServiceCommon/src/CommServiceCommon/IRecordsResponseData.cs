/*
 * Pairs raw record Data bytes with an IReadConfResponseData; both are read-only.
 */
namespace Melvitia.CommService.Common
{
    public interface IRecordsResponseData
    {
        byte[] Data { get; }
        IReadConfResponseData ReadConfData { get; }
    }
}
