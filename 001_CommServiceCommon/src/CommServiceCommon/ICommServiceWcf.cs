using System;
using System.Collections.Generic;
using System.ServiceModel;
using Melvitia.CommunicationLibrary.DeviceIdentification;
using Melvitia.Exceptions.Common;
using Melvitia.Exceptions.DevComm;
using Melvitia.Exceptions.Operation;

namespace Melvitia.CommService.Common
{
    /// <summary>
    /// Definuje rozhrani pro CommService.
    /// </summary>
    [ServiceContract]
    public interface ICommServiceWcf
    {
        #region Non-Operation-priority methods

        /// <summary>
        /// Vrací List vsech ulozenych seriovych portu.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string[] GetSerialPort();

        /// <summary>
        /// Vrací lidsku vsech USB zarizeni.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<DeviceIdent> GetUSBDevices();

        #endregion Non-Operation-priority methods

        #region Operation-priority methods

        /// <summary>
        /// Spusti operation daneho typu.
        /// </summary>
        /// <param name="dev">Informace o zarizeni.</param>
        /// <param name="opType">Typ operace.</param>
        /// <param name="requestData">Request operace.</param>
        /// <param name="clientTimeoutSec">Timeout na strane klienta v sec.</param>
        /// <returns>Pocatecni hodnota je 100, hodnota se zvysuje s kazdym volanim IsOpDone.</returns>
        [OperationContract]
        [FaultContract(typeof(OperationExcDetail))]
        [FaultContract(typeof(CommServiceFaultDetail))]
        uint StartOp(DeviceIdent dev, OpType opType, OpRequestData requestData, uint clientTimeoutSec);

        /// <summary>
        /// Spusti operation daneho typu.
        /// </summary>
        /// <param name="dev">Informace o zarizeni.</param>
        /// <param name="opType">Typ operace.</param>
        /// <param name="requestData">Request operace.</param>
        /// <param name="ticket">Pocatecni hodnota je 100, hodnota se zvysuje s kazdym volanim IsOpDone, nelze pouzit pro Ping a AttachUSB operation, u nich je nastaena na 0.</param>
        /// <param name="clientTimeoutSec">Timeout na strane klienta v sec.</param>
        /// <param name="ticket">Pocatecni hodnota je 0, hodnota se zvysuje s kazdym volanim IsOpDone.</param>
        [OperationContract]
        [FaultContract(typeof(OperationExcDetail))]
        [FaultContract(typeof(CommServiceFaultDetail))]
        bool StartOpForMultiClientOps(DeviceIdent dev, OpType opType, OpRequestData requestData, uint clientTimeoutSec, out uint ticket, out OpResponseData opResponseData);

        /// <summary>
        /// Vrací procentualni hodnotu prubehu probiharjici operace, nebo 100% pokud operation Done.
        /// </summary>
        /// <param name="ticket">Identifikator operace, pokud je 0 tedy operace nastartovana z metody StartOpForMultiClientOps a je ukoncena.</param>
        /// <returns>True - operace jiz probehla, pro vracenou hodnotu v ticket, v probihajici operaci se zvetsi hodnota ticketu.</returns>
        [OperationContract]
        [FaultContract(typeof(OperationExcDetail))]
        [FaultContract(typeof(CommServiceFaultDetail))]
        bool IsOpDone(uint ticket, out double progressPercent);

        /// <summary>
        /// Vrací vysledek operace.
        /// </summary>
        /// <param name="ticket">Identifikator operace.</param>
        /// <returns>Vraci vysledek operace.</returns>
        [OperationContract]
        [FaultContract(typeof(OperationExcDetail))]
        [FaultContract(typeof(DevCommExcDetail))]
        [FaultContract(typeof(CommServiceFaultDetail))]
        OpResponseData GetOpResult(uint ticket);

        /// <summary>
        /// Ukonci probihajici operaci.
        /// </summary>
        /// <param name="ticket">Identifikator operace.</param>
        [OperationContract]
        [FaultContract(typeof(OperationExcDetail))]
        [FaultContract(typeof(CommServiceFaultDetail))]
        void CancelOp(uint ticket);

        /// <summary>
        /// Vrací aktualni cas ve tvaru "HH-mm-ss".
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DateTime Now();

        /// <summary>
        /// Returns string with current OperationsTable state - is IsDone is false, value is not available for client yet,if true, value is waiting for fetching for a client.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string GetOpTableDebugString();

        #endregion Operation-priority methods
    }
}
