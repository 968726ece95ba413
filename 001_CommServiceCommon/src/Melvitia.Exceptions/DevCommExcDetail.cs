/*
 * Device-communication fault detail for data-contract serialization; its message is fixed at
 * construction.
 */
using System.Runtime.Serialization;

namespace Melvitia.Exceptions.DevComm
{
    [DataContract]
    public class DevCommExcDetail
    {
        public DevCommExcDetail(string message)
        {
            Message = message;
        }

        [DataMember]
        public string Message { get; private set; }
    }
}
