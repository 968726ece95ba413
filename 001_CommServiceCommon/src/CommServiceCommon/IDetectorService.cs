/*
 * Duplex WCF contract: clients call Subscribe, Unsubscribe, StartFindEthernetDevice or
 * GetDeviceBySN, and the service pushes plug, unplug and Ethernet search results back through
 * IDetectorCallback.
 */
using System.Collections.Generic;
using System.ServiceModel;

using Melvitia.CommunicationLibrary.DeviceIdentification;
using Melvitia.XPortInterfaceDataTypes;

namespace Melvitia.CommService.Common
{
    [ServiceContract(CallbackContract = typeof(IDetectorCallback))]
    public interface IDetectorService
    {
        [OperationContract]
        void Subscribe();

        [OperationContract]
        void Unsubscribe();

        [OperationContract]
        void StartFindEthernetDevice(bool atOnce);

        [OperationContract]
        bool GetDeviceBySN(int serialNumber, out Command0x4EItem deviceItem);
    }

    [ServiceContract]
    public interface IDetectorCallback
    {
        /// <summary>
        /// IsOneWay means the service does not wait for the client to reply when it raises these
        /// events.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DevicePlugged(DeviceIdent deviceIdent);

        [OperationContract(IsOneWay = true)]
        void DeviceUnplugged(DeviceIdent deviceIdent);

        [OperationContract(IsOneWay = true)]
        void EthernetSearchResult(List<XPortInterfaceItem> deviceIdentList, bool isLastResult);
    }
}
