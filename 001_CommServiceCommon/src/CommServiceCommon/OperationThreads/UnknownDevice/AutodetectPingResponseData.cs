/*
 * Serializable response of an autodetect ping that carries a device identification in DevIdent.
 */
using Melvitia.CommunicationLibrary.DeviceIdentification;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.UnknownDevice
{
    [DataContract]
    public class AutodetectPingResponseData : OpResponseData
    {
        #region Properties

        [DataMember]
        public DeviceIdent DevIdent { get; set; }

        #endregion Properties
    }
}
