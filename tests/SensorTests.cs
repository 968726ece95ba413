/*
 * Tests the SGX and LoRa sensor decoders and the raw-data replies of SGX, LoRa and ULogger. The
 * LoRa ping accepts three frame lengths and zeroes the fields a shorter frame lacks. SGX
 * configuration joins a device-info block. Both sensors decode the same 30-byte frame from
 * MeasuredFrame into four channels with alarm flags.
 */
using System;
using Melvitia.CommService.Common.OperationThreads.LoraSensor;
using Melvitia.CommService.Common.OperationThreads.SgxSensor;
using Melvitia.CommService.Common.OperationThreads.ULogger;
using Xunit;

namespace Melvitia.Tests
{
    public class SensorTests
    {
        [Fact]
        public void LoRa_ping_accepts_each_of_its_frame_lengths()
        {
            // The 21-byte frame has BCD serial bytes 2 to 5, giving 77, and firmware bytes 14 and
            // 15, shown as 1.2.3. HwId, SwApi, NConf, BattP and CustId follow in bytes 16 to 20.
            var frame = new byte[0x15].With(0, 0, 0x11, 0x00, 0x00, 0x00, 0x77).With(14, 0x12, 0x03, 1, 2, 3, 4, 5);
            var full = new LoraSensorPingResponseData(frame);
            Assert.Equal(77, full.SerialNumber);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, new[] { full.HwId, full.SwApi, full.NConf, full.BattP, full.CustId });
            Assert.Contains("HwId: 0x01", full.ToString());
            Assert.Contains("HwId: 0x01", new SgxSensorPingResponseData(frame).ToString());

            // With also rewrites the full frame. In the 20-byte layout there is no HwId, and bytes
            // 16 to 19 are NConf, BattP, CustId and SwApi.
            var noHwId = new LoraSensorPingResponseData(frame.With(0x10, 3, 4, 5, 2).Prefix(0x14));
            Assert.Equal(new byte[] { 0, 2, 3, 4, 5 }, new[] { noHwId.HwId, noHwId.SwApi, noHwId.NConf, noHwId.BattP, noHwId.CustId });

            // The 18-byte layout keeps only NConf and BattP at 16 and 17, and this relies on the 3
            // and 4 written into the shared frame two lines above.
            var shortest = new LoraSensorPingResponseData(frame.Prefix(0x12));
            Assert.Equal(new byte[] { 0, 0, 3, 4, 0 }, new[] { shortest.HwId, shortest.SwApi, shortest.NConf, shortest.BattP, shortest.CustId });

            Assert.Contains("FW: 1.2.3", shortest.ToString());
            // A 19-byte frame is rejected; only the 18, 20 and 21-byte lengths shown here decode.
            Assert.Throws<ArgumentOutOfRangeException>(() => new LoraSensorPingResponseData(new byte[0x13]));
        }

        [Fact]
        public void Sgx_read_configuration_joins_its_device_info()
        {
            var conf = new SgxSensorReadConfResponseData(4, new byte[512], new byte[] { 1, 2, 3, 4 });
            var deviceInfo = new byte[256];

            conf.JoinDeviceInfoData(deviceInfo);

            // The joined block is kept by reference. It must not be 512 bytes, and the constructor
            // needs 512 configuration bytes and a 4-byte last argument.
            Assert.Same(deviceInfo, conf.DeviceInfoData);
            Assert.Throws<ArgumentOutOfRangeException>(() => conf.JoinDeviceInfoData(new byte[512]));
            Assert.Throws<ArgumentOutOfRangeException>(() => new SgxSensorReadConfResponseData(4, new byte[511], new byte[4]));
            Assert.Throws<ArgumentOutOfRangeException>(() => new SgxSensorReadConfResponseData(4, new byte[512], new byte[2]));
        }

        private static byte[] MeasuredFrame()
        {
            // NConf, BattP, Alarm (channel 1 alarm A, channel 3 alarm B), AState, counters, 4 values
            var frame = new byte[30].With(0, 5, 90, 0x41, 0, 0x12, 0x34, 1, 0, 2, 0, 3, 0);
            for (int ch = 0; ch < 4; ch++)
                frame.With(14 + 4 * ch, Frames.Float(ch * 1.5f));
            return frame;
        }

        [Fact]
        public void Sgx_current_measured_values_are_decoded()
        {
            DateTime pcTime = DateTime.Now;
            var decoded = new SgxSensorCurrentMeassuredDataDecoded(MeasuredFrame(), pcTime);

            Assert.Equal(5, decoded.NConf);
            Assert.Equal(0x1234, decoded.AState);
            Assert.Equal(3, decoded.CntErr);
            var ch3 = (SgxSensorChannelCurrentMeassuredDataDecoded)decoded.GetChannelByNumber(3);
            Assert.Equal(3f, ch3.Actual.Value);
            // The frame carries no device time, so the value time equals the PC time passed in.
            Assert.Equal(pcTime, ch3.ValueTime);
            Assert.True(ch3.Alarm2 && !ch3.Alarm1);
            Assert.True(((SgxSensorChannelCurrentMeassuredDataDecoded)decoded.GetChannelByNumber(1)).Alarm1);
            // Mask 0x04 sets alarm A on channel 3 and clears its alarm B on the channel object
            // already held, so the update is in place.
            decoded.SetChannelValues(new byte[16], 0x04, pcTime);
            Assert.True(ch3.Alarm1 && !ch3.Alarm2);

            var deviceTime = pcTime.AddMinutes(-3);
            // A channel built directly keeps the device time and the PC time as separate values.
            var channel = new SgxSensorChannelCurrentMeassuredDataDecoded(2, Frames.Float(1.5f), deviceTime, pcTime, false, true);
            Assert.Equal(new[] { deviceTime, pcTime }, new[] { channel.ValueTime, channel.ValuePCTime });
            Assert.Throws<ArgumentOutOfRangeException>(() => new SgxSensorCurrentMeassuredDataDecoded(new byte[29], pcTime));
        }

        [Fact]
        public void LoRa_current_measured_values_are_decoded()
        {
            DateTime pcTime = DateTime.Now;
            var decoded = new LoraSensorCurrentMeassuredDataDecoded(MeasuredFrame(), pcTime);

            Assert.Equal(90, decoded.BattP);
            Assert.Equal(1, decoded.CntOut);
            Assert.Equal(4.5f, decoded.GetChannelByNumber(4).Actual.Value);
            Assert.True(decoded.GetChannelByNumber(3).IsAlarm);
            Assert.False(decoded.GetChannelByNumber(2).IsAlarm);
            // Mask 0x02 marks channel 2 alone, clearing the alarm that channel 3 had.
            decoded.SetChannelValues(new byte[16], 0x02, pcTime);
            Assert.True(decoded.GetChannelByNumber(2).IsAlarm && !decoded.GetChannelByNumber(3).IsAlarm);

            var deviceTime = pcTime.AddMinutes(-3);
            var channel = new LoraSensorChannelCurrentMeassuredDataDecoded(2, Frames.Float(1.5f), deviceTime, pcTime, false, true);
            Assert.Equal(new[] { deviceTime, pcTime }, new[] { channel.ValueTime, channel.ValuePCTime });
            // The LoRa decoder rejects a 31-byte frame, so a longer frame fails as well as a
            // shorter one.
            Assert.Throws<ArgumentOutOfRangeException>(() => new LoraSensorCurrentMeassuredDataDecoded(new byte[31], DateTime.Now));
        }

        [Fact]
        public void Raw_data_replies_take_only_their_frame_length()
        {
            // Each reply accepts one length: 24 bytes for SGX and LoRa and 40 for the ULogger.
            Assert.Equal(24, new SgxSensorReadRawDataResponseData(new byte[0x18]).Data.Length);
            Assert.Equal(24, new LoraSensorReadRawDataResponseData(new byte[24]).Data.Length);
            Assert.Equal(40, new ULoggerReadRawDataResponseData(new byte[0x28]).Data.Length);
            Assert.Throws<ArgumentOutOfRangeException>(() => new SgxSensorReadRawDataResponseData(new byte[0x19]));
            Assert.Throws<ArgumentOutOfRangeException>(() => new LoraSensorReadRawDataResponseData(new byte[22]));
            Assert.Throws<ArgumentOutOfRangeException>(() => new ULoggerReadRawDataResponseData(new byte[0x18]));
        }
    }
}
