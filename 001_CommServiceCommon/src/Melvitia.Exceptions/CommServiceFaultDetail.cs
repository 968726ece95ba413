/*
 * Data-contract fault detail holding one message, which only the constructor sets.
 */
using System.Runtime.Serialization;

namespace Melvitia.Exceptions.Common
{
    [DataContract]
    public class CommServiceFaultDetail
    {
        public CommServiceFaultDetail(string message)
        {
            Message = message;
        }

        [DataMember]
        public string Message { get; private set; }
    }
}
