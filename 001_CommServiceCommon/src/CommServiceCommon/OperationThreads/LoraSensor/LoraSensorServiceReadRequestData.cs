using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.LoraSensor
{
    /// <summary>
    /// Represents request data for OpType ServireRead
    /// </summary>
    [DataContract]
    public class LoraSensorServiceReadRequestData : LoraSensorRequestData
    {
        [DataMember]
        public uint Address { get; set; }

        /// <summary>
        /// Performs no checks, so any Address, including 0, passes.
        /// </summary>
        public override void Verify()
        {
        }
    }
}
