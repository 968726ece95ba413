/*
 * Carries one serialized flag that selects the basic variant of the current-measured-data read.
 */
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.WebSensor2
{
    [DataContract]
    public class WebSensor2ReadCurrentMeasuredDataRequestData : WebSensor2RequestData
    {
        [DataMember]
        public bool BasicVariantRequested { get; set; }
    }
}
