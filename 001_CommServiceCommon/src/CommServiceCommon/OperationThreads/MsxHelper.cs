/*
 * Builds MSX entries from a data memory read. It creates a record-info block stamped with the
 * current local time, then passes it to MSXEntriesFactory with the configuration, device info and
 * data from the response.
 */
using Melvitia.CommService.Common.OperationThreads.RSLogger;
using Melvitia.CommService.Common.OperationThreads.ULogger;
using Melvitia.MSXUtils;
using Melvitia.Types;
using System;

namespace Melvitia.CommService.Common.OperationThreads
{
	public static class MsxHelper
	{
		public static MSXEntries DataMemoryToMsxEntries(DevType devType,
				FirmwareMelvitiaType fw,
				IRecordsResponseData responseData,
				string fileName,
				byte[] pcInfoData,
				ProgramID programID,
				string recordNote)
		{
			var recInfoData = MSXEntriesFactory.GetRawDataForRecInfoBlock(fw, DateTime.Now, programID, recordNote);

			byte[] ramUcData = null;
			byte[] operatingLogData = null;

			// Only ULogger responses supply RAM and operating log blocks; for every other response
			// type both stay null when passed to the factory.
			if (responseData is ULoggerReadDataMemoryResponseData)
			{
				var ulResponseData = responseData as ULoggerReadDataMemoryResponseData;
				ramUcData = ulResponseData.RamUcData;
				operatingLogData = ulResponseData.OperatingLogData;
			}

			return MSXEntriesFactory.CreateNewMSXEntries(
				 devType,
				 fileName,
				 pcInfoData,
				 responseData.ReadConfData.ConfData,
				 responseData.ReadConfData.DeviceInfoData,
				 responseData.Data,
				 recInfoData,
				 ramUcData,
				 operatingLogData);
		}
	}
}
