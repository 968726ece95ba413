/*
 * Turns an RSLogger data-memory read into MSX entries. Both overloads pad the firmware version to
 * four bytes and build a record-info block from it, a timestamp, the program ID and the note. They
 * then pass the configuration, device info and measured data to MSXEntriesFactory. The first
 * overload takes a path, serial number and time from the caller; the second takes a file name and
 * stamps DateTime.Now.
 */
namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    using System;
    using Melvitia.Types;
    using Melvitia.MSXUtils;

    public static class MsxRSLoggerHelper
    {
        public static MSXEntries DataMemoryToMsxEntries(RSLoggerReadDataMemoryResponseData responseData,
            string path, int serialNumber, DateTime dateTime, byte[] pcInfoData,
            ProgramID programID, string recordNote)
        {
            byte[] fwBytes = new byte[4];
            // For the RSLogger response type FwVerArr has two bytes, so {0x01, 0x23} becomes
            // {0x01, 0x23, 0, 0}; a source longer than four bytes makes Array.Copy throw.
            Array.Copy(responseData.ReadConfData.FwVerArr, fwBytes, responseData.ReadConfData.FwVerArr.Length);
            byte[] recInfoBlock = MSXEntriesFactory.GetRawDataForRecInfoBlock(new FirmwareMelvitiaType(fwBytes), dateTime, programID, recordNote);

            return MSXEntriesFactory.CreateNewMSXEntries(DevType.RSLogger, path, serialNumber, dateTime, pcInfoData,
                responseData.ReadConfData.ConfData, responseData.ReadConfData.DeviceInfoData, 
                responseData.Data, recInfoBlock, null, null);
        }

        public static MSXEntries DataMemoryToMsxEntries(RSLoggerReadDataMemoryResponseData responseData,
            string fileName, ProgramID programID, byte[] pcInfoData, string recordNote)
        {
            byte[] fwBytes = new byte[4];
            Array.Copy(responseData.ReadConfData.FwVerArr, fwBytes, responseData.ReadConfData.FwVerArr.Length);
            byte[] recInfoBlock = MSXEntriesFactory.GetRawDataForRecInfoBlock(new FirmwareMelvitiaType(fwBytes), DateTime.Now, programID, recordNote);

            return MSXEntriesFactory.CreateNewMSXEntries(DevType.RSLogger, fileName, pcInfoData,
                responseData.ReadConfData.ConfData, responseData.ReadConfData.DeviceInfoData,
                responseData.Data, recInfoBlock, null, null);
        }
    }
}
