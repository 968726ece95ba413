/*
 * Operation fault detail for data-contract serialization; the message comes from the constructor
 * and is read-only outside.
 */
using System.Runtime.Serialization;

namespace Melvitia.Exceptions.Operation
{
    [DataContract]
    public class OperationExcDetail
    {
        public OperationExcDetail(string message)
        {
            Message = message;
        }

        [DataMember]
        public string Message { get; private set; }
    }
}
