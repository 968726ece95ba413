using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.LoraSensor
{
    /// <summary>
    /// Represents response data for LoraSensorServiceReadOp
    /// request:
    ///   ServiceReadRequestData
    /// resultcode:
    ///   Ok,
    ///   WriteError,
    ///   ReadError,
    ///   ErrorVerify,
    ///   nextRetryError
    /// timeout:
    /// 5sec
    /// cancel:
    /// ok
    /// </summary>
    [DataContract]
    public class LoraSensorServiceReadResponseData : LoraSensorResponseData
    {
        /// <summary>
        /// This is a public field, not a property. It is serialized directly and stays null unless
        /// it is assigned.
        /// </summary>
        [DataMember]
        public byte[] Data;
    }
}
