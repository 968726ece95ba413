/*
 * Carries a Commeter data memory read: the flash bytes, the configuration read with them and two
 * status bytes. It also converts such a read into MSX entries. Both helper overloads pad the
 * firmware version to four bytes and build a record info block from it, a time, the program ID and
 * the note. They then pass the configuration, device info, data and that block to the MSX factory.
 * One overload takes an explicit path, serial number and time, and the other takes a file name and
 * uses the current time.
 */
using System;
using System.Runtime.Serialization;
using Melvitia.CommunicationLibraryCommon;
using Melvitia.MSXUtils;
using Melvitia.StringUtils;
using Melvitia.Types;
using Melvitia.Utils.ConvertUtils;

namespace Melvitia.CommService.Common.OperationThreads.Commeter
{
    /// <summary>
    /// Reprezentuje Response Data pro read data memory operation.
    /// </summary>
    [DataContract]
    public class CommeterReadDataMemoryResponseData : CommeterResponseData, IRecordsResponseData
    {
        /// <summary>
        /// Data z Flash paměti
        /// </summary>
        [DataMember]
        public byte[] Data { get; set; }

        /// <summary>
        /// Konfigurace, read-only část je z horní paměti.
        /// </summary>
        [DataMember]
        public IReadConfResponseData ReadConfData { get; set; }

        /// <summary>
        /// This property is not serialized, and it returns null when ReadConfData holds some other
        /// IReadConfResponseData implementation.
        /// </summary>
        [IgnoreDataMember]
        public CommeterReadConfResponseData ReadConfDataCommeter
        {
            get { return this.ReadConfData as CommeterReadConfResponseData; }
        }

        [DataMember]
        public byte StatusWordHi { get; set; }

        [DataMember]
        public byte StatusWordLo { get; set; }
    }

    public static class MsxCommeterHelper
    {
        public static MSXEntries DataMemoryToMsxEntries(CommeterReadDataMemoryResponseData responseData, string path,
            int serialNumber, DateTime dateTime, byte[] pcInfoData, ProgramID programID, string recordNote)
        {
            // ReadConfData must be set. Its FwVerArr is copied into the start of a zeroed
            // four-byte array, so a one-byte Commeter version 12 becomes {12, 0, 0, 0}. A source
            // longer than four bytes makes Array.Copy throw.
            byte[] fwVerArr = new byte[4];
            Array.Copy(responseData.ReadConfData.FwVerArr, fwVerArr, responseData.ReadConfData.FwVerArr.Length);

            byte[] recInfoData = MSXEntriesFactory.GetRawDataForRecInfoBlock(new FirmwareMelvitiaType(fwVerArr), //1byte fwver to fourbyte fwver
                dateTime,
                programID,
                recordNote
            );

            // When ReadConfData is the Commeter class, DeviceInfoData is null, so the factory
            // receives null for device info as well as for the last two arguments.
            return MSXEntriesFactory.CreateNewMSXEntries(DevType.Commeter,
                path,
                serialNumber,
                dateTime,
                pcInfoData,
                responseData.ReadConfData.ConfData,
                responseData.ReadConfData.DeviceInfoData,
                responseData.Data,
                recInfoData,
                null,
                null);//here are missing events
        }

        /// <summary>
        /// Unlike the overload above, this one passes no serial number or timestamp to the factory
        /// and stamps the record info block with DateTime.Now.
        /// </summary>
        public static MSXEntries DataMemoryToMsxEntries(CommeterReadDataMemoryResponseData responseData, string fileName,
            byte[] pcInfoData, ProgramID programID, string recordNote)
        {
            byte[] fwVerArr = new byte[4];
            Array.Copy(responseData.ReadConfData.FwVerArr, fwVerArr, responseData.ReadConfData.FwVerArr.Length);

            byte[] recInfoData = MSXEntriesFactory.GetRawDataForRecInfoBlock(new FirmwareMelvitiaType(fwVerArr), //1byte fwver to fourbyte fwver
                DateTime.Now,
                programID,
                recordNote);

            return MSXEntriesFactory.CreateNewMSXEntries(DevType.Commeter,
                fileName,
                pcInfoData,
                responseData.ReadConfData.ConfData,
                responseData.ReadConfData.DeviceInfoData,
                responseData.Data,
                recInfoData,
                null,
                null);//here are missing events
        }
    }
}
