using System;
using Melvitia.CommService.Common.OperationThreads.Multilogger;
using Xunit;

namespace Melvitia.Tests
{
    public class MultiloggerPingTests
    {
        [Fact]
        public void Ping_reply_is_decoded_from_a_56_byte_frame()
        {
            var frame = new byte[56];
            frame[1] = 0x21;
            new byte[] { 0x12, 0x34, 0x56, 0x78 }.CopyTo(frame, 2);
            for (int i = 6; i < 38; i++)
                frame[i] = 0xFF;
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
}
