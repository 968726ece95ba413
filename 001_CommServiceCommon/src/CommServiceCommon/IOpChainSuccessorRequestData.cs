/*
 * Links a request to an ancestor through its ticket and response data.
 */
namespace Melvitia.CommService.Common
{
    public interface IOpChainSuccessorRequestData
    {
        uint AncestorTicket { get; set; }
        IOpChainAncestorResponseData AncestorResponseData { get; set; }
    }
}
