/*
 * Data-contract wrapper that carries a single float value.
 */
using System.Runtime.Serialization;

namespace Melvitia.Types
{
    [DataContract]
    public class MSPFloat
    {
        [DataMember]
        public float Value { get; set; }
    }
}
