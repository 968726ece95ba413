using System;
using System.IO;
using System.Linq;
using Melvitia.CommService.Common;
using Melvitia.CommService.Common.OperationThreads;
using Melvitia.CommService.Common.OperationThreads.Commeter;
using Melvitia.CommService.Common.OperationThreads.Multilogger;
using Melvitia.CommService.Common.OperationThreads.RSLogger;
using Melvitia.CommService.Common.OperationThreads.ULogger;
using Melvitia.MSXUtils;
using Melvitia.Types;
using Xunit;

namespace Melvitia.Tests
{
    public class FirmwareVersionTests
    {
        /// <summary>
        /// The number of version bytes formatted follows the device type, not the reply class. A
        /// width mismatch throws ArgumentOutOfRangeException. Examples: one byte 0x34 gives "3.4",
        /// and the leading byte 0x21 gives "2.1".
        /// </summary>
        [Fact]
        public void Firmware_version_string_follows_the_array_length_of_the_device_type()
        {
            var fourBytes = new MultiloggerReadConfResponseData(new byte[65536], new byte[] { 0x21, 3, 4, 5 });
            var twoBytes = new RSLoggerReadConfResponseData { FwVer = 0x1205 };
            var oneByte = new CommeterReadConfResponseData { FwVer = 0x34 };

            Assert.Equal("2.1.3.4.5", fourBytes.GetFwVerStr(DevType.WebSensor));
            Assert.Equal("12.5", twoBytes.GetFwVerStr(DevType.Log16));
            Assert.Equal("3.4", oneByte.GetFwVerStr(DevType.SMV6));
            Assert.Throws<ArgumentOutOfRangeException>(() => twoBytes.GetFwVerStr(DevType.Conc));
            Assert.Throws<ArgumentOutOfRangeException>(() => oneByte.GetFwVerStr(DevType.Log16));
            // Multilogger is refused with NotSupportedException rather than a width mismatch.
            Assert.Throws<NotSupportedException>(() => fourBytes.GetFwVerStr(DevType.Multilogger));
        }
    }

    public class MsxExportTests
    {
        private static readonly DateTime Downloaded = new DateTime(2024, 6, 7, 8, 9, 10);
        private static readonly byte[] PcInfo = { 1 };
        private static readonly byte[] Data = { 2, 2 };

        /// <summary>
        /// Checks the entry kinds in exact order, that PcInfo comes first, and that PcInfo and Data
        /// are the very arrays passed in (Assert.Same). It also checks that RecInfo starts with the
        /// four firmware bytes.
        /// </summary>
        private static void AssertEntries(MSXEntries entries, DevType devType, byte[] fw, params MSXEntryKind[] kinds)
        {
            Assert.Equal(devType, entries.DevType);
            Assert.Equal(kinds, entries.Entries.Select(e => e.Kind).ToArray());
            Assert.Same(PcInfo, entries.Entries[0].Data);
            Assert.Same(Data, entries.Entries.Single(e => e.Kind == MSXEntryKind.Data).Data);
            Assert.Equal(fw, entries.Entries.Single(e => e.Kind == MSXEntryKind.RecInfo).Data.Take(4).ToArray());
        }

        [Fact]
        public void Multilogger_download_becomes_msx_entries()
        {
            var conf = new MultiloggerReadConfResponseData(new byte[65536], new byte[] { 1, 2, 3, 4 });
            conf.JoinDeviceInfoData(new byte[512]);
            var download = new MultiloggerReadDataMemoryResponseData(Data, conf);

            var entries = MsxMultiloggerHelper.DataMemoryToMsxEntries(download, "/data", 12345678, Downloaded, PcInfo, (ProgramID)3, "note");

            AssertEntries(entries, DevType.Multilogger, new byte[] { 1, 2, 3, 4 },
                MSXEntryKind.PcInfo, MSXEntryKind.Conf, MSXEntryKind.DeviceInfo, MSXEntryKind.Data, MSXEntryKind.RecInfo);
            // The name is built from the serial number and the download time, in the form
            // <serial>_<yyyyMMdd>_<HHmmss>.msx under the given folder.
            Assert.Equal(Path.Combine("/data", "12345678_20240607_080910.msx"), entries.FileName);
            Assert.Equal(12345678, entries.SerialNumber);
            // The overload without folder, serial and time uses the given file name as it stands.
            Assert.Equal("a.msx", MsxMultiloggerHelper.DataMemoryToMsxEntries(download, "a.msx", PcInfo, (ProgramID)3, "").FileName);
        }

        [Fact]
        public void ULogger_download_keeps_its_ram_and_operating_log()
        {
            var conf = new ULoggerReadConfResponseData(1, new byte[66048], new byte[] { 4, 3, 2, 1 });
            var download = new ULoggerReadDataMemoryResponseData(Data, conf, new byte[8], new byte[4]);
            var kinds = new[] { MSXEntryKind.PcInfo, MSXEntryKind.Conf, MSXEntryKind.Data, MSXEntryKind.RecInfo, MSXEntryKind.RamUc, MSXEntryKind.OperatingLog };

            AssertEntries(MsxULoggerHelper.DataMemoryToMsxEntries(download, "/data", 5, Downloaded, PcInfo, (ProgramID)1, ""), DevType.LD, new byte[] { 4, 3, 2, 1 }, kinds);
            AssertEntries(MsxULoggerHelper.DataMemoryToMsxEntries(download, "u.msx", PcInfo, (ProgramID)1, ""), DevType.LD, new byte[] { 4, 3, 2, 1 }, kinds);
            // The generic helper, given the type and firmware explicitly, must produce the same
            // entries as the ULogger helper.
            AssertEntries(MsxHelper.DataMemoryToMsxEntries(DevType.LD, new FirmwareMelvitiaType(conf.FwVerArr), download, "u.msx", PcInfo, (ProgramID)1, ""),
                DevType.LD, new byte[] { 4, 3, 2, 1 }, kinds);
        }

        /// <summary>
        /// FwVer goes into RecInfo high byte first and is zero-padded to four bytes: 0x0102 gives
        /// {1,2,0,0} and 7 gives {7,0,0,0}. Commeter has no DeviceInfo entry.
        /// </summary>
        [Fact]
        public void RSLogger_and_Commeter_firmware_is_padded_to_four_bytes()
        {
            var rsLogger = new RSLoggerReadDataMemoryResponseData { Data = Data, ReadConfData = new RSLoggerReadConfResponseData { FwVer = 0x0102 } };
            var commeter = new CommeterReadDataMemoryResponseData { Data = Data, ReadConfData = new CommeterReadConfResponseData { FwVer = 7 } };

            AssertEntries(MsxRSLoggerHelper.DataMemoryToMsxEntries(rsLogger, "/data", 9, Downloaded, PcInfo, (ProgramID)2, "x"), DevType.RSLogger,
                new byte[] { 1, 2, 0, 0 }, MSXEntryKind.PcInfo, MSXEntryKind.Conf, MSXEntryKind.DeviceInfo, MSXEntryKind.Data, MSXEntryKind.RecInfo);
            // This overload takes the ProgramID before pcInfo, unlike the others.
            AssertEntries(MsxRSLoggerHelper.DataMemoryToMsxEntries(rsLogger, "r.msx", (ProgramID)2, PcInfo, "x"), DevType.RSLogger,
                new byte[] { 1, 2, 0, 0 }, MSXEntryKind.PcInfo, MSXEntryKind.Conf, MSXEntryKind.DeviceInfo, MSXEntryKind.Data, MSXEntryKind.RecInfo);
            AssertEntries(MsxCommeterHelper.DataMemoryToMsxEntries(commeter, "/data", 9, Downloaded, PcInfo, (ProgramID)2, "x"), DevType.Commeter,
                new byte[] { 7, 0, 0, 0 }, MSXEntryKind.PcInfo, MSXEntryKind.Conf, MSXEntryKind.Data, MSXEntryKind.RecInfo);
            AssertEntries(MsxCommeterHelper.DataMemoryToMsxEntries(commeter, "c.msx", PcInfo, (ProgramID)2, "x"), DevType.Commeter,
                new byte[] { 7, 0, 0, 0 }, MSXEntryKind.PcInfo, MSXEntryKind.Conf, MSXEntryKind.Data, MSXEntryKind.RecInfo);
        }
    }
}
