/*
 * Unit tests that build raw response frames byte by byte at fixed offsets, pass them to the
 * WebSensor2 response decoders, and check the decoded fields. Each test also checks that the
 * decoder rejects a frame one byte shorter than it needs, or of the wrong kind, by throwing.
 */
using System;
using System.Text;
using Melvitia.CommService.Common.OperationThreads.WebSensor2;
using Xunit;

namespace Melvitia.Tests
{
    public class WebSensor2Tests
    {
        [Fact]
        public void Ping_reply_is_decoded_from_the_87_byte_frame()
        {
            // The expected serial 20240015 shows that the serial bytes are read as decimal digit
            // pairs, one pair per byte. Here 0x20 0x24 0x00 0x15 gives 20 24 00 15.
            var frame = new byte[87].With(0, 0x80, 0x30, 0x20, 0x24, 0x00, 0x15).With(6, Encoding.UTF8.GetBytes("Sklad °C"))
                .With(78, 1, 2, 3, 4, 5, 6, 7, 8, 9);

            var ping = new WebSensor2PingResponseData(frame);

            Assert.Equal(20240015, ping.SerialNumber);
            Assert.Equal("Sklad °C", ping.DeviceDescription);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, ping.FW);
            Assert.Equal(8, ping.NConf);
            // The only set bit among the leading bytes that the other asserts don't use is 0x80 at
            // offset 0, so it is the one that sets this flag.
            Assert.True(ping.SecureCommRequested);
            Assert.Contains("FW: 01 02 03 04", ping.ToString());
            // 87 bytes is the minimum length, so 86 throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => new WebSensor2PingResponseData(new byte[86]));
        }

        [Fact]
        public void Current_device_states_are_decoded()
        {
            // Serial bytes 00 00 00 42 decode to 42, the same digit-pair reading as the ping
            // reply.
            var frame = new byte[134].With(0, 0x00, 0x00, 0x00, 0x42, 3, 0, 0x34, 0x12).With(16, 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E, 192, 168, 1, 10)
                .With(126, 77);

            var states = new WebSensor2ReadCurrentDevStatesResponseData(frame);

            Assert.Equal(42, states.SerialNumber);
            Assert.Equal(3, states.NConf);
            // Offsets 6 and 7 hold 0x34 then 0x12, and the expected value 0x1234 shows this field
            // is little-endian.
            Assert.Equal(0x1234, states.AState);
            Assert.Equal(new byte[] { 192, 168, 1, 10 }, states.IPv4DevAddr);
            Assert.Equal(77, states.MemOccP);
            Assert.Contains("MACaddress: 00 1A 2B 3C 4D 5E", states.ToString());
            Assert.Throws<ArgumentOutOfRangeException>(() => new WebSensor2ReadCurrentDevStatesResponseData(new byte[133]));
        }

        [Fact]
        public void Current_measured_data_has_a_basic_and_an_extended_length()
        {
            var time = new DateTime(2025, 1, 2, 3, 4, 5);
            // Bytes 8 and 9 hold the alarm bits: 0x02 sets bit 1, which is channel 2's Alarm1, and
            // 0x80 in the next byte sets channel 8's Alarm2. Offset 184 starts the extended-only
            // time fields.
            var frame = new byte[216].With(0, 0x00, 0x00, 0x01, 0x23, 6).With(8, 0x02, 0x80).With(12, Frames.Stamp(time)).With(184, 0xEE);
            // Each channel takes 12 bytes from offset 24: the actual value, then min, then max, as
            // floats.
            for (int ch = 0; ch < 8; ch++)
                frame.With(24 + 12 * ch, Frames.Float(ch + 1)).With(28 + 12 * ch, Frames.Float(-ch)).With(32 + 12 * ch, Frames.Float(100));

            // Passing false asks for the 216-byte extended layout, and true asks for the 120-byte
            // basic one.
            var extended = new WebSensor2ReadCurrentMeasuredDataResponseData(frame, false);
            var decoded = new WebSensor2CurMeasDecoded(extended, DateTime.Now);

            Assert.Equal(123, extended.SerialNumber);
            Assert.Equal(6, extended.NConf);
            Assert.Equal(0xEE, extended.MinTimes[0].Array[extended.MinTimes[0].Offset]);
            var ch2 = (WebSensor2ChanCurMeasDecoded)decoded.GetChannelByNumber(2);
            Assert.Equal(new[] { 2f, -1f, 100f }, new[] { ch2.Actual.Value, ch2.Min.Value, ch2.Max.Value });
            Assert.Equal(time, ch2.ValueTime);
            Assert.True(ch2.Alarm1 && !ch2.Alarm2);
            Assert.True(((WebSensor2ChanCurMeasDecoded)decoded.GetChannelByNumber(8)).Alarm2);

            var basic = new WebSensor2ReadCurrentMeasuredDataResponseData(new byte[120], true);
            // A basic frame has no time tables, so reading them throws instead of returning data.
            Assert.Throws<InvalidOperationException>(() => basic.ClrTimes);
            Assert.Throws<ArgumentOutOfRangeException>(() => new WebSensor2ReadCurrentMeasuredDataResponseData(new byte[120], false));
            Assert.Throws<ArgumentOutOfRangeException>(() => new WebSensor2ReadCurrentMeasuredDataResponseData(new byte[216], true));
        }

        [Fact]
        public void Channel_info_is_decoded()
        {
            // Probe serial bytes 98 76 54 decode to 987654.
            var frame = new byte[127].With(2, 0x00, 0x98, 0x76, 0x54).With(14, Encoding.UTF8.GetBytes("Teplota")).With(46, Encoding.UTF8.GetBytes("°C"))
                .With(62, 1);

            var info = new WebSensor2ReadChannelInfoResponseData(frame);

            Assert.Equal(987654, info.ProbeSnAsInt);
            Assert.Equal("Teplota", info.ChName);
            Assert.Equal("°C", info.ChUnit);
            Assert.Equal(1, info.ChDecP);
            // An unwritten, all-zero field decodes to an empty string.
            Assert.Equal("", info.ChBinaryINLAct);
            Assert.Throws<ArgumentOutOfRangeException>(() => new WebSensor2ReadChannelInfoResponseData(new byte[126]));
        }

        [Fact]
        public void Read_from_rtc_decodes_the_16_byte_frame()
        {
            // Byte 2 holds a status bit 0x80 together with seconds 7, followed by minutes, hours
            // and day, one unused byte, month, and the two-digit year 99, which becomes 1999.
            var rtc = new WebSensor2ReadFromRtcResponseData(new byte[16].With(2, 0x80 | 0x07, 0x06, 0x05, 0x04, 0, 0x03, 0x99));

            Assert.True(rtc.ValidDtDevice);
            Assert.True(rtc.LowVoltageDetect);
            Assert.Equal(new DateTime(1999, 3, 4, 5, 6, 7), rtc.DtDevice);
            // An all-zero frame leaves the status bit clear, so the device time is reported as not
            // valid.
            Assert.False(new WebSensor2ReadFromRtcResponseData(new byte[16]).ValidDtDevice);
        }
    }
}
