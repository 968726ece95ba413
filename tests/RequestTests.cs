/*
 * Tests Verify on the request objects sent to the devices: configuration lengths and page masks,
 * the rule that ties an RTC write to data deletion, field ranges, EEPROM indices, channel masks,
 * firmware image and mask lengths, and the factory that maps a device type to its request. Several
 * tests change one request step by step, so each assertion depends on the property changes made
 * before it. Assert.Throws matches the exact exception type, so ArgumentException and its subclass
 * ArgumentOutOfRangeException are told apart.
 */
using System;
using System.Collections;
using Melvitia.CommService.Common;
using Melvitia.CommService.Common.Helpers;
using Melvitia.CommService.Common.OperationThreads.Commeter;
using Melvitia.CommService.Common.OperationThreads.FlashMonitor;
using Melvitia.CommService.Common.OperationThreads.LoraSensor;
using Melvitia.CommService.Common.OperationThreads.MspBootloader;
using Melvitia.CommService.Common.OperationThreads.Multilogger;
using Melvitia.CommService.Common.OperationThreads.RSLogger;
using Melvitia.CommService.Common.OperationThreads.SgxSensor;
using Melvitia.CommService.Common.OperationThreads.ULogger;
using Melvitia.CommService.Common.OperationThreads.WebSensor2;
using Melvitia.CommService.Common.OperationThreads.XPort;
using Melvitia.CommunicationLibraryCommon.Protocols;
using Melvitia.Types;
using Xunit;

namespace Melvitia.Tests
{
    public class RequestTests
    {
        [Fact]
        public void Write_configuration_checks_sizes_masks_and_the_rtc_rule()
        {
            // A 65536-byte configuration with a 256-bit page mask passes; 65535 bytes or a 255-bit
            // mask are rejected as out of range.
            var multilogger = new MultiloggerWriteConfRequestData { ConfData = new byte[65536], PagesMask = new BitArray(256) };
            multilogger.Verify();
            multilogger.WriteToRTCRequested = true;
            // An RTC write requested without RTC data is an ArgumentException.
            Assert.Throws<ArgumentException>(() => multilogger.Verify());
            multilogger.WriteToRtcData = new MultiloggerWriteToRtcRequestData();
            // With the RTC data present, the Multilogger still refuses the write until deleting
            // the measured data is also requested.
            Assert.Throws<InvalidOperationException>(() => multilogger.Verify());
            multilogger.DeleteMeasuredDataRequested = true;
            multilogger.Verify();
            multilogger.PagesMask = new BitArray(255);
            Assert.Throws<ArgumentOutOfRangeException>(() => multilogger.Verify());

            // The ULogger applies the same RTC-with-deletion rule to a 0x10200-byte configuration;
            // 0x10000 bytes are too short.
            var ulogger = new ULoggerWriteConfRequestData { ConfData = new byte[0x10200], WriteToRTCRequested = true, WriteToRtcData = new ULoggerWriteToRtcRequestData() };
            Assert.Throws<InvalidOperationException>(() => ulogger.Verify());
            ulogger.DeleteMeasuredDataRequested = true;
            ulogger.Verify();

            // The WebSensor2 needs only the RTC data for an RTC write, with no deletion flag.
            var webSensor2 = new WebSensor2WriteConfRequestData { ConfData = new byte[7936], WriteToRTCRequested = true };
            Assert.Throws<ArgumentException>(() => webSensor2.Verify());
            webSensor2.WriteToRtcData = new WebSensor2WriteToRtcRequestData();
            webSensor2.Verify();

            // The RSLogger takes 512 configuration bytes and a 4-byte CompanyCode; 3 bytes fail.
            var rsLogger = new RSLoggerWriteConfRequestData { ConfData = new byte[512], CompanyCode = new byte[4] };
            rsLogger.Verify();
            rsLogger.CompanyCode = new byte[3];
            Assert.Throws<ArgumentOutOfRangeException>(() => rsLogger.Verify());

            Assert.Throws<ArgumentOutOfRangeException>(() => new MultiloggerWriteConfRequestData { ConfData = new byte[65535], PagesMask = new BitArray(256) }.Verify());
            Assert.Throws<ArgumentOutOfRangeException>(() => new ULoggerWriteConfRequestData { ConfData = new byte[0x10000] }.Verify());
            Assert.Throws<ArgumentOutOfRangeException>(() => new WebSensor2WriteConfRequestData { ConfData = new byte[7935] }.Verify());
            Assert.Throws<ArgumentOutOfRangeException>(() => new CommeterWriteConfRequestData { ConfData = new byte[512] }.Verify());
            Assert.Throws<ArgumentOutOfRangeException>(() => new SgxSensorWriteConfRequestData { ConfData = new byte[256] }.Verify());
            Assert.Throws<ArgumentOutOfRangeException>(() => new LoraSensorWriteConfRequestData { ConfData = new byte[256] }.Verify());
            // The page-mask length is checked in the setter, so a 128-bit mask throws during
            // object initialisation, before Verify runs.
            Assert.Throws<ArgumentOutOfRangeException>(() => new MultiloggerReadConfRequestData { PagesMask = new BitArray(128) });
            Assert.Throws<ArgumentNullException>(() => new MultiloggerKeepEditConfFromPcModeRequestData().Verify());
            // Every request here lacks its configuration data or page mask, and each reports it as
            // out of range rather than as null.
            foreach (OpRequestData withoutData in new OpRequestData[] { new MultiloggerReadConfRequestData(), new MultiloggerWriteConfRequestData { ConfData = new byte[65536] },
                    new MultiloggerWriteConfRequestData(), new ULoggerWriteConfRequestData(), new WebSensor2WriteConfRequestData(), new RSLoggerWriteConfRequestData(),
                    new CommeterWriteConfRequestData(), new SgxSensorWriteConfRequestData(), new LoraSensorWriteConfRequestData() })
                Assert.Throws<ArgumentOutOfRangeException>(() => withoutData.Verify());
        }

        [Fact]
        public void Rtc_and_battery_exchange_requests_need_their_rtc_data()
        {
            // Both battery-exchange requests refuse an RTC write that carries no RTC data.
            Assert.Throws<ArgumentException>(() => new RSLoggerSetBaterryExchangeRequestData { WriteToRTCRequested = true }.Verify());
            Assert.Throws<ArgumentException>(() => new CommeterSetBaterryExchangeRequestData { WriteToRTCRequested = true }.Verify());
            Assert.Throws<ArgumentException>(() => new CommeterWriteConfRequestData { ConfData = new byte[256], WriteToRTCRequested = true }.Verify());
            var exchange = new CommeterSetBaterryExchangeRequestData { WriteToRTCRequested = true, WriteToRtcData = new CommeterWriteRTCRequestData() };
            exchange.Verify();
            // ToString nests the RTC request as an indented class line.
            Assert.Contains("    class CommeterWriteRTCRequestData:", exchange.ToString());

            // The accepted ranges end at day 31, minute 59 and hour 23.
            Assert.Throws<ArgumentOutOfRangeException>(() => new RSLoggerWriteRTCRequestData { StartDelayDayOfMonth = 32 }.Verify());
            Assert.Throws<ArgumentOutOfRangeException>(() => new RSLoggerWriteRTCRequestData { StartDelayMinute = 60 }.Verify());
            Assert.Throws<ArgumentOutOfRangeException>(() => new RSLoggerWriteRTCRequestData { StartDelayHour = 24 }.Verify());
            // A PIN of 10000 is past the four-digit limit for both loggers.
            Assert.Throws<ArgumentOutOfRangeException>(() => new MultiloggerDeactAlarmsRequestData { Pin = 10000 }.Verify());
            Assert.Throws<ArgumentOutOfRangeException>(() => new ULoggerDeactAlarmsRequestData { Pin = 10000 }.Verify());
        }

        [Fact]
        public void Eeprom_and_service_requests_check_index_data_and_pages()
        {
            // The Multilogger accepts EEPROM indices up to 3 and exactly 20 data bytes; 16 bytes
            // fail and null data throws ArgumentNullException.
            new MultiloggerWriteEEPROMDigiSondRequestData(3, new byte[20]).Verify();
            Assert.Throws<ArgumentOutOfRangeException>(() => new MultiloggerReadEEPROMDigiSondRequestData(4).Verify());
            Assert.Throws<ArgumentOutOfRangeException>(() => new MultiloggerWriteEEPROMDigiSondRequestData(4, new byte[20]).Verify());
            Assert.Throws<ArgumentOutOfRangeException>(() => new MultiloggerWriteEEPROMDigiSondRequestData(0, new byte[16]).Verify());
            Assert.Throws<ArgumentNullException>(() => new MultiloggerWriteEEPROMDigiSondRequestData(0, null).Verify());

            var ulogger = new Melvitia.CommService.Common.OperationThreads.ULogger.WriteEEPROMDigiSondRequestData(5, new byte[16]);
            ulogger.Verify();
            // Index 5 yields address 0x8C000005 for the ULogger and for the LoRa request alike.
            Assert.Equal(0x8C000005u, ulogger.Address);
            Assert.Equal(0x8C000005u, new Melvitia.CommService.Common.OperationThreads.LoraSensor.WriteEEPROMDigiSondRequestData(5, new byte[16]).Address);
            // The SGX and LoRa EEPROM writes reject 20 and 15 bytes, while the ULogger accepted 16
            // above.
            Assert.Throws<ArgumentOutOfRangeException>(() => new Melvitia.CommService.Common.OperationThreads.SgxSensor.WriteEEPROMDigiSondRequestData(0, new byte[20]).Verify());
            Assert.Throws<ArgumentOutOfRangeException>(() => new Melvitia.CommService.Common.OperationThreads.LoraSensor.WriteEEPROMDigiSondRequestData(0, new byte[15]).Verify());
            Assert.Throws<ArgumentNullException>(() => new ULoggerServiceWriteRequestData(0, null).Verify());
            Assert.Throws<ArgumentNullException>(() => new SgxSensorServiceWriteRequestData(0, null).Verify());
            Assert.Throws<ArgumentNullException>(() => new LoraSensorServiceWriteRequestData(0, null).Verify());
            // Reading zero service pages is rejected, as is WebSensor2 channel index 8.
            Assert.Throws<ArgumentOutOfRangeException>(() => new ULoggerServiceReadRequestData { NumPages = 0 }.Verify());
            Assert.Throws<ArgumentOutOfRangeException>(() => new WebSensor2ReadChannelInfoRequestData { ChannelIdx = 8 }.Verify());
        }

        [Fact]
        public void Clear_min_max_needs_a_mask_of_every_channel()
        {
            // Clearing only the counter needs no mask.
            new MultiloggerClearCounterAndMinMaxValuesRequestData { Switch = MultiloggerClearCounterAndMinMaxSwitchEnum.ClearCounter }.Verify();
            var multilogger = new MultiloggerClearCounterAndMinMaxValuesRequestData { Switch = MultiloggerClearCounterAndMinMaxSwitchEnum.ClearMinMaxValues };
            // Clearing min/max needs a mask sized to the channel count: 16 bits for the
            // Multilogger, 8 for the ULogger, matching the channels decoded in the measured-data
            // tests.
            Assert.Throws<ArgumentNullException>(() => multilogger.Verify());
            multilogger.ClearMinMaxChannelsMask = new BitArray(8);
            Assert.Throws<ArgumentOutOfRangeException>(() => multilogger.Verify());
            multilogger.ClearMinMaxChannelsMask = new BitArray(16);
            multilogger.Verify();

            var ulogger = new ULoggerClearCounterAndMinMaxValuesRequestData { Switch = ULoggerClearCounterAndMinMaxSwitchEnum.ClearMinMaxValues, ChannelsMask = new BitArray(16) };
            Assert.Throws<ArgumentOutOfRangeException>(() => ulogger.Verify());
            ulogger.ChannelsMask = new BitArray(8);
            ulogger.Verify();
        }

        [Fact]
        public void Firmware_upgrades_and_xport_areas_check_their_sizes()
        {
            // All four arrays share this length, so each image has a mask entry per byte.
            const int size = 294912;
            var bootloader = new MspBootloaderUpgradeFWRequestData { BslFw = new byte[size], BslFwMask = new bool[size], Fw = new byte[size], FwMask = new bool[size] };
            bootloader.Verify();
            // ResetVectors defaults to 32 bytes of 0xFF; a 16-byte replacement fails Verify.
            Assert.Equal(32, bootloader.ResetVectors.Length);
            Assert.All(bootloader.ResetVectors, b => Assert.Equal(0xFF, b));
            bootloader.ResetVectors = new byte[16];
            Assert.Throws<ArgumentOutOfRangeException>(() => bootloader.Verify());
            Assert.Throws<ArgumentNullException>(() => new MspBootloaderUpgradeFWRequestData { BslFw = new byte[size], BslFwMask = new bool[size], Fw = new byte[size] }.Verify());
            // An image one byte shorter than its mask is rejected.
            Assert.Throws<ArgumentOutOfRangeException>(() => new MspBootloaderUpgradeFWRequestData { BslFw = new byte[size], BslFwMask = new bool[size], Fw = new byte[size - 1], FwMask = new bool[size] }.Verify());

            // The FlashMonitor needs an image and a mask of equal length 0xfc00; a shorter mask
            // fails and a missing one throws ArgumentNullException.
            new FlashMonitorUpgradeFWRequestData { Fw = new byte[0xfc00], FwMask = new bool[0xfc00] }.Verify();
            Assert.Throws<ArgumentOutOfRangeException>(() => new FlashMonitorUpgradeFWRequestData { Fw = new byte[0xfc00], FwMask = new bool[0xfb00] }.Verify());
            Assert.Throws<ArgumentNullException>(() => new FlashMonitorUpgradeFWRequestData { Fw = new byte[0xfc00] }.Verify());

            var area = XPortFlashProtocol.AreaEnum.Extended;
            // The data length must equal AREA_LENS of the request's own area. Extended-sized data
            // on the Setup area fails, so those two lengths differ.
            new XPortWriteConfRequestData { Area = area, Data = new byte[XPortFlashProtocol.Consts.AREA_LENS[area]] }.Verify();
            Assert.Throws<ArgumentOutOfRangeException>(() => new XPortWriteConfRequestData { Area = XPortFlashProtocol.AreaEnum.Setup, Data = new byte[XPortFlashProtocol.Consts.AREA_LENS[area]] }.Verify());
            Assert.Throws<ArgumentNullException>(() => new XPortWriteConfRequestData().Verify());
        }

        [Fact]
        public void Factory_gives_each_named_device_type_its_request()
        {
            Assert.IsType<MultiloggerRequestData>(OpRequestDataFactory.GetOpRequestData(DevType.Multilogger));
            Assert.IsType<RSLoggerRequestData>(OpRequestDataFactory.GetOpRequestData(DevType.RSLogger));
            Assert.IsType<CommeterRequestData>(OpRequestDataFactory.GetOpRequestData(DevType.Commeter));
            Assert.IsType<XPortRequestData>(OpRequestDataFactory.GetOpRequestData(DevType.XPort));
            // The ULogger and BootloaderTI types map to the login and MSP bootloader requests, and
            // Conc has no request, so it throws ArgumentException.
            Assert.IsType<ULoggerLoginRequestData>(OpRequestDataFactory.GetOpRequestData(DevType.ULogger));
            Assert.IsType<MspBootloaderRequestData>(OpRequestDataFactory.GetOpRequestData(DevType.BootloaderTI));
            Assert.IsType<SgxSensorRequestData>(OpRequestDataFactory.GetOpRequestData(DevType.SgxSensor));
            Assert.IsType<LoraSensorRequestData>(OpRequestDataFactory.GetOpRequestData(DevType.LoraSensor));
            Assert.IsType<FlashMonitorRequestData>(OpRequestDataFactory.GetOpRequestData(DevType.FlashMonitor));
            Assert.IsType<WebSensor2RequestData>(OpRequestDataFactory.GetOpRequestData(DevType.WebSensor2));
            Assert.Throws<ArgumentException>(() => OpRequestDataFactory.GetOpRequestData(DevType.Conc));

            var credentials = new SecureCommCredentials { Username = "admin", Password = "secret" };
            // The credentials object is attached as the same instance. WebSensor2 is refused here
            // even though the plain factory accepts it.
            var login = OpRequestDataFactory.GetOpRequestDataWithSecureCommCredentials(DevType.ULogger, credentials);
            Assert.IsType<ULoggerLoginRequestData>(login);
            Assert.Same(credentials, login.SecureCommCredentials);
            Assert.Throws<ArgumentException>(() => OpRequestDataFactory.GetOpRequestDataWithSecureCommCredentials(DevType.WebSensor2, credentials));
        }
    }
}
