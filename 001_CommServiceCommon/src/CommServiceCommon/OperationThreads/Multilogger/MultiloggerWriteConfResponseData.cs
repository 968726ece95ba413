/*
 * Reply to a configuration write that can carry a data-memory read result. The constructor stores
 * whatever it is given, null included.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    /// <summary>
    /// 8.4.13      Write configuration into a device - 0x7d - response
    /// </summary>
    [DataContract]
    public class MultiloggerWriteConfResponseData : MultiloggerResponseData
    {
        [DataMember]
        public MultiloggerReadDataMemoryResponseData ReadDataMemoryResponseData { get; private set; }

        public MultiloggerWriteConfResponseData(MultiloggerReadDataMemoryResponseData readDataMemoryResponseData) : base()
        {
            ReadDataMemoryResponseData = readDataMemoryResponseData;
        }
    }
}
