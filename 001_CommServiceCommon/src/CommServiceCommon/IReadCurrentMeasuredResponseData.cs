namespace Melvitia.CommService.Common
{
    /// <summary>
    /// Marker interface with no members; implementers are identified only by their type.
    /// </summary>
    public interface IReadCurrentMeasuredResponseData
    {
    }
}
