/*
 * Tests the ULogger decoders for ping, current device states, current measured data and the RTC
 * read, each from a hand-built frame. The two ping layouts differ in which fields the frame itself
 * carries.
 */
using System;
using Melvitia.CommService.Common.OperationThreads.ULogger;
using Xunit;

namespace Melvitia.Tests
{
    public class ULoggerTests
    {
        [Fact]
        public void Ping_accepts_the_56_and_the_57_byte_frame()
        {
            // The top bit of byte 0 requests secure communication. The BCD serial at 2 to 5 reads
            // 1234, DevState is at 48, and bytes 52 to 55 give NConf, SetupAct, CustID and SwApi.
            // HwId is absent from this layout, so the constructor argument 0x42 is used.
            var frame56 = new byte[56].With(0, 0x80, 0x05, 0x00, 0x00, 0x12, 0x34).With(6, Frames.Ascii("U-Logger"))
                .With(48, 3).With(52, 4, 5, 6, 7);
            var ping56 = new ULoggerPingResponseData(frame56, 0x42);
            Assert.Equal(1234, ping56.SerialNumber);
            Assert.Equal("U-Logger", ping56.DeviceDescription);
            Assert.True(ping56.SecureCommRequested);
            Assert.Equal(new byte[] { 0x42, 7, 3, 4, 5, 6 }, new[] { ping56.HwId, ping56.SwApi, ping56.DevState, ping56.NConf, ping56.SetupAct, ping56.CustID });

            // The 57-byte layout carries HwId, SwApi and DevState at 48 and NConf, SetupAct and
            // CustID at 54, so the 0x42 argument is ignored.
            var frame57 = new byte[57].With(2, 0x00, 0x00, 0x12, 0x34).With(48, 1, 2, 3).With(54, 4, 5, 6);
            var ping57 = new ULoggerPingResponseData(frame57, 0x42);
            Assert.False(ping57.SecureCommRequested);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6 }, new[] { ping57.HwId, ping57.SwApi, ping57.DevState, ping57.NConf, ping57.SetupAct, ping57.CustID });

            Assert.Throws<ArgumentOutOfRangeException>(() => new ULoggerPingResponseData(new byte[58], 0));
        }

        [Fact]
        public void Current_device_states_are_decoded()
        {
            var time = new DateTime(2023, 3, 4, 5, 6, 7);
            // The frame holds a BCD serial, a big-endian AState at 6, MemOccP 0xFF at 10 (capped
            // to 100), the ATime stamp at 12, a big-endian PageId at 20, a 3-byte address at 22,
            // DevON at 25 and BattP at 28 with its top bit masked.
            var frame = new byte[30].With(0, 0x00, 0x00, 0x56, 0x78, 2, 3, 0x12, 0x34, 1, 2, 0xFF, 1).With(12, Frames.Stamp(time))
                .With(20, 0x01, 0x02, 0x0A, 0x0B, 0x0C, 0x01, 9, 8, 0x80 | 42);

            var states = new ULoggerReadCurrentDevStatesResponseData(frame);

            Assert.Equal(5678, states.SerialNumber);
            Assert.Equal(0x1234, states.AState);
            Assert.Equal(100, states.MemOccP);
            Assert.Equal(0x0102, states.PageId);
            Assert.Equal(0x0A0B0Cu, states.RecordPointerAddr);
            Assert.True(states.DevON);
            Assert.Equal(42, states.BattP);
            Assert.Contains("ATime: " + time, states.ToString());
            Assert.Throws<ArgumentOutOfRangeException>(() => new ULoggerReadCurrentDevStatesResponseData(new byte[29]));
        }

        [Fact]
        public void Current_measured_data_is_decoded_into_its_channels()
        {
            var time = new DateTime(2022, 2, 3, 4, 5, 6);
            // Byte 5 is NConf and 6 to 7 is AState. Alarm byte 14 (0x81) sets Alarm1 on channel 8
            // and byte 15 (0x01) sets Alarm2 on channel 1.
            var frame = new byte[212].With(5, 7, 0xAB, 0xCD).With(10, Frames.Stamp(time)).With(14, 0x81, 0x01);
            // Eight 12-byte channels start at 16, with 4-byte max times from 148 and min times
            // from 180.
            for (int ch = 0; ch < 8; ch++)
                frame.With(16 + 12 * ch, Frames.Float(ch)).With(20 + 12 * ch, Frames.Float(-ch)).With(24 + 12 * ch, Frames.Float(ch * 2))
                    .With(148 + 4 * ch, 0xAA).With(180 + 4 * ch, 0xBB);
            var data = new ULoggerReadCurrentMeasuredDataResponseData(frame, false);
            DateTime pcTime = DateTime.Now;

            var decoded = new ULoggerCurrentMeasuredDataDecoded(data, pcTime);

            Assert.Equal(7, data.NConf);
            Assert.Equal(0xABCD, data.AState);
            Assert.Equal(0xAA, data.MaxTimes[7][0]);
            Assert.Equal(0xBB, data.MinTimes[7][0]);
            var ch8 = (ULoggerChannelCurrentMeasuredDataDecoded)decoded.GetChannelByNumber(8);
            Assert.Equal(new[] { 7f, -7f, 14f }, new[] { ch8.Actual.Value, ch8.Min.Value, ch8.Max.Value });
            Assert.Equal(time, ch8.ValueTime);
            Assert.True(ch8.Alarm1 && !ch8.Alarm2);
            Assert.True(((ULoggerChannelCurrentMeasuredDataDecoded)decoded.GetChannelByNumber(1)).Alarm2);
            // The decoded set answers for a channel 9 with no value, while Values holds only eight
            // entries.
            Assert.Null(decoded.GetChannelByNumber(9).Actual);
            Assert.Throws<IndexOutOfRangeException>(() => data.Values[8]);
            // A 116-byte frame decoded with the flag set makes reading ClrTimes throw.
            Assert.Throws<InvalidOperationException>(() => new ULoggerReadCurrentMeasuredDataResponseData(new byte[116], true).ClrTimes);
        }

        [Fact]
        public void Read_from_rtc_decodes_the_8_byte_frame()
        {
            // Byte 0 bit 0 is the low-voltage flag, followed by BCD seconds, minutes, hours, day,
            // weekday, month and year.
            var rtc = new ULoggerReadFromRtcResponseData(new byte[] { 0x01, 0x59, 0x58, 0x23, 0x28, 0x03, 0x02, 0x24 });

            Assert.True(rtc.ValidDtDevice);
            Assert.True(rtc.LowVoltageDetect);
            Assert.Equal(new DateTime(2024, 2, 28, 23, 58, 59), rtc.DtDevice);
            // Seconds 0x5A is not valid BCD, so the date is invalid and an error message is set.
            var invalid = new ULoggerReadFromRtcResponseData(new byte[] { 0, 0x5A, 0, 0, 0x01, 0, 0x01, 0x24 });
            Assert.False(invalid.ValidDtDevice);
            Assert.NotNull(invalid.ErrMsgForInvalidDtDevice);
            // Only the 8-byte frame is accepted here, unlike the 16-byte Multilogger RTC reply.
            Assert.Throws<ArgumentOutOfRangeException>(() => new ULoggerReadFromRtcResponseData(new byte[16]));
        }
    }
}
