/*
 * Turns a ULogger data-memory response into MSX entries for device type LD. Each overload first
 * builds a record-info block from the firmware version, a timestamp, a program ID and a note. It
 * then passes that block to the factory together with the configuration, device info, data, RAM
 * and operating-log bytes. One overload takes an explicit path, serial number and download time.
 * The other takes only a file name and stamps the record with the current local time.
 */
using System;

using Melvitia.MSXUtils;
using Melvitia.StringUtils;
using Melvitia.Types;
using Melvitia.Utils.ConvertUtils;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    public static class MsxULoggerHelper
    {
        public static MSXEntries DataMemoryToMsxEntries(
            ULoggerReadDataMemoryResponseData responseData,
            string path,
            int serialNumber,
            DateTime downloadTime,
            byte[] pcInfoData,
	        ProgramID programID,
	        string recordNote
            )
        {
            // The firmware version inside the record info comes from the configuration read, not
            // from the data memory.
            byte[] recInfo = MSXEntriesFactory.GetRawDataForRecInfoBlock(new FirmwareMelvitiaType(responseData.ReadConfData.FwVerArr), downloadTime, programID, recordNote);
            return MSXEntriesFactory.CreateNewMSXEntries(DevType.LD, path, serialNumber, downloadTime, pcInfoData, responseData.ReadConfData.ConfData, responseData.ReadConfData.DeviceInfoData,
                                                responseData.Data, recInfo, responseData.RamUcData, responseData.OperatingLogData);
        }

        public static MSXEntries DataMemoryToMsxEntries(
            ULoggerReadDataMemoryResponseData responseData,
            string fileName,
            byte[] pcInfoData,
            ProgramID programID,
            string recordNote
            )
        {
            // DateTime.Now gives local time at the moment of conversion, not the moment of
            // download.
            byte[] recInfo = MSXEntriesFactory.GetRawDataForRecInfoBlock(new FirmwareMelvitiaType(responseData.ReadConfData.FwVerArr), DateTime.Now, programID, recordNote);
            return MSXEntriesFactory.CreateNewMSXEntries(DevType.LD, fileName, pcInfoData, responseData.ReadConfData.ConfData, responseData.ReadConfData.DeviceInfoData,
                                                responseData.Data, recInfo, responseData.RamUcData, responseData.OperatingLogData);
        }
    }
}
