/*
 * Request for minimum/maximum time marks. Its only setting is Behaviour, which the constructor
 * requires and which stays writable afterwards.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    /// <summary>
    /// 8.4.15. Get max/min time marks - 0x6A
    /// </summary>
    [DataContract]
    public class MultiloggerReadMinMaxTimeMarksRequestData : MultiloggerRequestData
    {
        public MultiloggerReadMinMaxTimeMarksRequestData(ReadMinMaxTimeMarkBehaviourEnum behaviour)
            : base()
        {
            Behaviour = behaviour;
        }

        [DataMember]
        public ReadMinMaxTimeMarkBehaviourEnum Behaviour { get; set; }
    }
}
