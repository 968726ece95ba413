/*
 * Request that sets the two supply register values, Aux0 and Aux1; both default to zero if not
 * assigned.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    [DataContract]
    public class MultiloggerSetSupplyRegistersRequestData : MultiloggerRequestData
    {
        [DataMember]
        public byte Aux0 { get; set; }

        [DataMember]
        public byte Aux1 { get; set; }

        public MultiloggerSetSupplyRegistersRequestData() : base()
        {
        }
    }
}
