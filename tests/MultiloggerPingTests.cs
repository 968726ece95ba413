/*
 * Tests the Multilogger, RSLogger and Commeter reply decoders against hand-built frames, checking
 * each decoded field, the clamping and validity rules, and that a frame one byte short throws
 * ArgumentOutOfRangeException. Later variants are made with Frames.With on the same array, so they
 * also change the bytes the earlier objects were decoded from.
 */
using System;
using Melvitia.CommService.Common.OperationThreads.Multilogger;
using Melvitia.CommService.Common.OperationThreads.RSLogger;
using Melvitia.CommService.Common.OperationThreads.Commeter;
using Xunit;

namespace Melvitia.Tests
{
    public class MultiloggerPingTests
    {
        [Fact]
        public void Ping_reply_is_decoded_from_a_56_byte_frame()
        {
            var frame = new byte[56];
            // Byte 1 is what Kind is expected to return.
            frame[1] = 0x21;
            // Serial bytes 12 34 56 78 must read as decimal 12345678, so each byte holds two BCD
            // digits.
            new byte[] { 0x12, 0x34, 0x56, 0x78 }.CopyTo(frame, 2);
            // Fills the whole description field, bytes 6 to 37, with 0xFF so that the decoder has
            // to stop at the zero terminator written on the next line.
            for (int i = 6; i < 38; i++)
                frame[i] = 0xFF;
            // The two high bytes must come out as the two accented characters in the assertion, so
            // the description is read with a one-byte-per-character code page rather than 7-bit
            // ASCII.
            new byte[] { (byte)'H', (byte)'a', (byte)'l', (byte)'l', (byte)' ', 0xB0, 0xE9, 0 }.CopyTo(frame, 6);
            new byte[] { 0x31, 0x02, 0x03, 0x04 }.CopyTo(frame, 48);
            frame[52] = 7;

            var ping = new MultiloggerPingResponseData(frame);

            Assert.Equal(12345678, ping.SerialNumber);
            Assert.Equal("Hall °é", ping.DeviceDescription);
            Assert.Equal(new byte[] { 0x31, 0x02, 0x03, 0x04 }, ping.Fwx);
            Assert.Equal(7, ping.NConf);
            Assert.Equal(0x21, ping.Kind);
            Assert.Throws<ArgumentOutOfRangeException>(() => new MultiloggerPingResponseData(new byte[55]));
        }
    }

    public class MultiloggerReplyTests
    {
        [Fact]
        public void Current_device_states_are_decoded_with_RamOccP_capped_at_100()
        {
            // Serial 00 01 23 45 reads as 12345, byte 4 is NConf and byte 12 is RamOccP. 0xFF
            // gives 127 once the top bit is dropped, which is then capped to 100.
            var frame = new byte[26].With(0, 0x00, 0x01, 0x23, 0x45, 9).With(12, 0xFF);

            var states = new MultiloggerReadCurrentDevStatesResponseData(frame);

            Assert.Equal(12345, states.SerialNumber);
            Assert.Equal(9, states.NConf);
            Assert.Equal(100, states.RamOccP);
            // 0x80 | 55 yields 55, which shows that the top bit is masked off before the cap is
            // applied.
            Assert.Equal(55, new MultiloggerReadCurrentDevStatesResponseData(frame.With(12, 0x80 | 55)).RamOccP);
            Assert.Throws<ArgumentOutOfRangeException>(() => new MultiloggerReadCurrentDevStatesResponseData(new byte[25]));
        }

        [Fact]
        public void Current_measured_values_are_decoded_into_16_channels()
        {
            var time = new DateTime(2024, 5, 6, 7, 8, 9);
            // Alarm words at bytes 10 to 13 hold one bit per channel: 0x8001 sets Alarm1 on
            // channels 1 and 16, and 0x8000 sets Alarm2 on channel 16 only. The NaN at 206 is the
            // ValueTS field after the channel block.
            var frame = new byte[213].With(6, Frames.Stamp(time)).With(10, 0x01, 0x80, 0x00, 0x80).With(206, Frames.Float(float.NaN));
            // Each channel takes 12 bytes from byte 14, holding actual, min and max. Channel 16
            // therefore starts at byte 194 and ends where ValueTS begins.
            for (int ch = 0; ch < 16; ch++)
                frame.With(14 + 12 * ch, Frames.Float(ch + 0.5f)).With(18 + 12 * ch, Frames.Float(-ch)).With(22 + 12 * ch, Frames.Float(10 * ch));
            DateTime pcTime = DateTime.Now;

            var decoded = new MultiloggerCurrentMeassuredDataDecoded(frame, pcTime);

            Assert.Equal(time, decoded.DeviceTime);
            Assert.Equal(16, decoded.Channels.Count);
            var ch16 = (MultiloggerChannelCurrentMeassuredDataDecoded)decoded.GetChannelByNumber(16);
            Assert.Equal(new[] { 15.5f, -15f, 150f }, new[] { ch16.Actual.Value, ch16.Min.Value, ch16.Max.Value });
            Assert.True(ch16.Alarm1 && ch16.Alarm2);
            Assert.Equal(time, ch16.ValueTime);
            Assert.Equal(pcTime, ch16.ValuePCTime);
            var ch1 = (MultiloggerChannelCurrentMeassuredDataDecoded)decoded.GetChannelByNumber(1);
            Assert.True(ch1.Alarm1 && !ch1.Alarm2 && ch1.Actual.IsValid);
            Assert.False(decoded.GetChannelByNumber(2).IsAlarm);
            Assert.False(decoded.ValueTS.IsValid);
            // Sends 16 zeroed 12-byte blocks with new alarm words. The channel objects fetched
            // earlier reflect the change, so the channels are updated in place.
            decoded.SetChannelValues(new byte[192], time, 0, 0x8000, pcTime);
            Assert.True(!ch16.Alarm1 && ch16.Alarm2 && !ch1.IsAlarm);
            Assert.Throws<ArgumentOutOfRangeException>(() => new MultiloggerCurrentMeassuredDataDecoded(new byte[212], pcTime));
        }

        [Fact]
        public void Read_from_rtc_decodes_bcd_date_and_time()
        {
            // seconds with the low-voltage flag, minutes, hours, day, weekday, month, year, alarms
            var frame = new byte[16].With(2, 0x80 | 0x45, 0x30, 0x23, 0x31, 0x02, 0x12, 0x24, 5, 6, 7);

            // The layout has the low-voltage flag in the top bit of the BCD seconds. The weekday
            // byte plays no part in DtDevice, and the alarm bytes sit at offsets 9 to 11.
            var rtc = new MultiloggerReadFromRtcResponseData(frame);

            Assert.True(rtc.ValidDtDevice);
            Assert.True(rtc.LowVoltageDetect);
            Assert.Equal(new DateTime(2024, 12, 31, 23, 30, 45), rtc.DtDevice);
            Assert.Equal(new byte[] { 5, 6, 7 }, new[] { rtc.MinuteAlarm, rtc.HourAlarm, rtc.DayAlarm });
            // Byte 8 is the BCD year, and year 95 is expected in the 1900s rather than the 2000s.
            Assert.Equal(1995, new MultiloggerReadFromRtcResponseData(frame.With(8, 0x95)).DtDevice.Year);

            // BCD month 13 makes the date invalid, and an error message must then be set. The year
            // byte left at 0x95 by the line above has no bearing on this.
            var invalid = new MultiloggerReadFromRtcResponseData(frame.With(7, 0x13));
            Assert.False(invalid.ValidDtDevice);
            Assert.False(string.IsNullOrEmpty(invalid.ErrMsgForInvalidDtDevice));
            Assert.Throws<ArgumentOutOfRangeException>(() => new MultiloggerReadFromRtcResponseData(new byte[15]));
        }
    }

    public class RSLoggerCommeterRtcTests
    {
        [Fact]
        public void RSLogger_rtc_frame_gives_the_time_and_the_device_info_block()
        {
            // From byte 2 the order is second, minute, hour, day, an ignored byte, month and year.
            // Bytes 9 to 11 are carried into the device-info block.
            var rtc = new RSLoggerReadRTCResponseData(new byte[16].With(2, 0x05, 0x04, 0x03, 0x02, 0, 0x01, 0x21, 9, 8, 7));
            Assert.Equal(new DateTime(2021, 1, 2, 3, 4, 5), rtc.DtDevice);

            var conf = new RSLoggerReadConfResponseData { RTCResponseData = rtc };
            // The 32-byte block starts with DtDevice as DateTime.ToBinary and holds the three
            // trailing RTC bytes at 16 to 18. Without RTC data the block is empty.
            byte[] devInfo = conf.DeviceInfoData;
            Assert.Equal(32, devInfo.Length);
            Assert.Equal(rtc.DtDevice, DateTime.FromBinary(BitConverter.ToInt64(devInfo, 0)));
            Assert.Equal(new byte[] { 9, 8, 7 }, new[] { devInfo[16], devInfo[17], devInfo[18] });
            Assert.Empty(new RSLoggerReadConfResponseData().DeviceInfoData);
        }

        [Fact]
        public void Commeter_rtc_frame_holds_one_digit_a_byte()
        {
            // sec 45, min 30, hour 23 (tens masked to 3 bits), weekday, day 31, month 12, year 24
            var frame = new byte[] { 5, 4, 0, 3, 3, 0x0A, 1, 1, 3, 2, 1, 4, 2 };

            var rtc = new CommeterReadRTCResponseData(frame);

            Assert.True(rtc.ValidDtDevice);
            Assert.Equal(new DateTime(2024, 12, 31, 23, 30, 45), rtc.DtDevice);
            // Bytes 11 and 12 are the year digits; year 85 is expected in the 1900s.
            Assert.Equal(1985, new CommeterReadRTCResponseData(frame.With(11, 5, 8)).DtDevice.Year);
            // Byte 9 is the month's low digit, so 3 with tens 1 gives month 13, which is invalid.
            Assert.False(new CommeterReadRTCResponseData(frame.With(9, 3)).ValidDtDevice);
        }
    }
}
