using System.Runtime.Serialization;
using Melvitia.Types;

namespace Melvitia.CommunicationLibrary.DeviceIdentification
{
    /// <summary>
    /// Identity of one device: its type and serial number.
    /// </summary>
    [DataContract]
    public class DeviceIdent
    {
        [DataMember]
        public DevType DevType { get; set; }

        [DataMember]
        public int SerialNumber { get; set; }
    }
}
