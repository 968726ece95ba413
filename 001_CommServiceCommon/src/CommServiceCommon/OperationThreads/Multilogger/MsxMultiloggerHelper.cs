/*
 * Turns a multilogger data-memory read into MSX entries. Both overloads first build a record-info
 * block from the firmware version of the attached configuration read, a timestamp, the program ID
 * and the record note. They then pass the configuration, device-info and raw memory bytes to
 * MSXEntriesFactory, with the device type fixed to Multilogger.
 */
using System;
using Melvitia.MSXUtils;
using Melvitia.Types;

namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    public static class MsxMultiloggerHelper
    {
        /// <summary>
        /// Uses the given download time for both the record-info block and the entries, and passes
        /// the path and serial number through.
        /// </summary>
        public static MSXEntries DataMemoryToMsxEntries(MultiloggerReadDataMemoryResponseData responseData, string path, int serialNumber, DateTime downloadTime, byte[] pcInfoData, ProgramID programID, string recordNote)
        {
            byte[] recInfoBlock = MSXEntriesFactory.GetRawDataForRecInfoBlock(
                new FirmwareMelvitiaType(responseData.ReadConfData.FwVerArr),
                downloadTime,
                programID,
                recordNote);

            return MSXEntriesFactory.CreateNewMSXEntries(
                DevType.Multilogger,
                path,
                serialNumber,
                downloadTime,
                pcInfoData,
                responseData.ReadConfData.ConfData,
                responseData.ReadConfData.DeviceInfoData,
                responseData.Data,
                recInfoBlock);
        }

        /// <summary>
        /// Having no download time, this overload stamps the record-info block with DateTime.Now
        /// and passes only a file name, with no serial number.
        /// </summary>
        public static MSXEntries DataMemoryToMsxEntries(MultiloggerReadDataMemoryResponseData responseData, string fileName, byte[] pcInfoData, ProgramID programID, string recordNote)
        {
            byte[] recInfoBlock = MSXEntriesFactory.GetRawDataForRecInfoBlock(
                new FirmwareMelvitiaType(responseData.ReadConfData.FwVerArr),
                DateTime.Now,
                programID,
                recordNote);

            return MSXEntriesFactory.CreateNewMSXEntries(
                DevType.Multilogger,
                fileName,
                pcInfoData,
                responseData.ReadConfData.ConfData,
                responseData.ReadConfData.DeviceInfoData,
                responseData.Data,
                recInfoBlock);
        }
    }
}
