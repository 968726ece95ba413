/*
 * Builds the record-info block and MSXEntries sets. The first CreateNewMSXEntries adds one entry
 * per non-null block in the fixed order PcInfo, Conf, DeviceInfo, Data, RecInfo, RamUc,
 * OperatingLog. The second builds a file name from the serial number and download time, delegates
 * to the first, then records both values, which the first leaves null.
 */
using System;
using System.IO;
using System.Text;
using Melvitia.Types;

namespace Melvitia.MSXUtils
{
    public static class MSXEntriesFactory
    {
        /// <summary>
        /// Record-info block, little-endian:
        /// [0..3] firmware version, [4..11] download time (DateTime.ToBinary),
        /// [12..13] program id, [14..15] note length in bytes, [16..] note in UTF-8.
        /// </summary>
        public static byte[] GetRawDataForRecInfoBlock(FirmwareMelvitiaType fw, DateTime time, ProgramID programID, string recordNote)
        {
            // A null note is written like an empty one, giving a 16-byte block with length 0; the
            // note "abc" gives 3 UTF-8 bytes and a 19-byte block.
            byte[] note = Encoding.UTF8.GetBytes(recordNote ?? "");
            using (var ms = new MemoryStream())
            using (var writer = new BinaryWriter(ms))
            {
                // Always four bytes, since FirmwareMelvitiaType rejects any other length;
                // BinaryWriter writes the numbers that follow little-endian.
                writer.Write(fw.Bytes);
                writer.Write(time.ToBinary());
                writer.Write((ushort)programID);
                writer.Write((ushort)note.Length);
                writer.Write(note);
                writer.Flush();
                return ms.ToArray();
            }
        }

        public static MSXEntries CreateNewMSXEntries(DevType devType, string fileName, byte[] pcInfoData, byte[] confData,
            byte[] deviceInfoData, byte[] data, byte[] recInfo, byte[] ramUcData = null, byte[] operatingLogData = null)
        {
            var entries = new MSXEntries { DevType = devType, FileName = fileName };
            Add(entries, MSXEntryKind.PcInfo, pcInfoData);
            Add(entries, MSXEntryKind.Conf, confData);
            Add(entries, MSXEntryKind.DeviceInfo, deviceInfoData);
            Add(entries, MSXEntryKind.Data, data);
            Add(entries, MSXEntryKind.RecInfo, recInfo);
            Add(entries, MSXEntryKind.RamUc, ramUcData);
            Add(entries, MSXEntryKind.OperatingLog, operatingLogData);
            return entries;
        }

        /// <summary>
        /// The file is named inside path from the serial number and the download time.
        /// </summary>
        public static MSXEntries CreateNewMSXEntries(DevType devType, string path, int serialNumber, DateTime downloadTime,
            byte[] pcInfoData, byte[] confData, byte[] deviceInfoData, byte[] data, byte[] recInfo,
            byte[] ramUcData = null, byte[] operatingLogData = null)
        {
            // Serial 1234 gives "1234_", then the date as yyyyMMdd, an underscore, the time as
            // HHmmss and ".msx", placed inside path.
            string fileName = Path.Combine(path, string.Format("{0}_{1:yyyyMMdd_HHmmss}.msx", serialNumber, downloadTime));
            var entries = CreateNewMSXEntries(devType, fileName, pcInfoData, confData, deviceInfoData, data, recInfo, ramUcData, operatingLogData);
            entries.SerialNumber = serialNumber;
            entries.DownloadTime = downloadTime;
            return entries;
        }

        private static void Add(MSXEntries entries, MSXEntryKind kind, byte[] block)
        {
            // Null blocks add no entry, so optional RamUc and OperatingLog, or any other null
            // block, are simply absent from the list.
            if (block != null)
                entries.Entries.Add(new MSXEntry(kind, block));
        }
    }
}
