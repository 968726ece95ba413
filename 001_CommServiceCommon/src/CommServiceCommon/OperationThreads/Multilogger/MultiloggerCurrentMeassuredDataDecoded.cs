/*
 * Decodes the 213-byte reply of a current-measured-data read into device fields and 16 channel
 * objects. The parameterless constructor creates channels 1 to 16 up front, and ComputeValues then
 * overwrites them in place. SetTime must run before SetChannelValues, because each channel takes
 * DeviceTime as its value time. The two alarm words are bit masks with one bit per channel.
 */
using System;
using System.Linq;
using Melvitia.Types;
using Melvitia.Utils.ConvertUtils;

namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    public class MultiloggerCurrentMeassuredDataDecoded : DeviceCurrentMeasuredDataDecoded // 8.4.7       Read current measured data values - 0x71
    {
        public const byte MULTILOGGER_MAX_CHANNELS = 16;

        public byte BateryVoltage { get; set; }
        public byte ConfNumber { get; set; }
        public UInt16 DeviceState { get; set; }
        public byte MemoryState { get; set; }
        public byte TimeZone { get; set; }

        public DateTime DeviceTime { get; private set; }
        public UInt16 Alarm1 { get; set; }
        public UInt16 Alarm2 { get; set; }

        public FloatAndStateCommon ValueTS { get; set; }

        public byte Aux0 { get; set; }
        public byte Aux1 { get; set; }
        public byte SetupAct { get; set; }

        public MultiloggerCurrentMeassuredDataDecoded() : base()
        {
            // Channel numbers start at 1, matching the bit positions and slice offsets used in
            // SetChannelValues.
            for (int channel = 1; channel <= MULTILOGGER_MAX_CHANNELS; channel++)
                Channels.Add(new MultiloggerChannelCurrentMeassuredDataDecoded(channel));
        }

        public MultiloggerCurrentMeassuredDataDecoded(byte[] data, DateTime valuePCTime) : this()
        {
            ComputeValues(data, valuePCTime);
        }

        public void ComputeValues(byte[] data, DateTime valuePCTime)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));
            if (data.Length != 213)
                throw new ArgumentOutOfRangeException(nameof(data), "Argument data must be 0xd4 length.");

            // Layout: byte 0 is the battery value, 1 the configuration number, 2-3 the device
            // state, 4 the memory state, 5 the time zone, 6-9 the device time, 10-11 and 12-13 the
            // alarm masks, 14-205 sixteen 12-byte channel blocks, 206-209 ValueTS, and 210-212
            // Aux0, Aux1 and SetupAct.
            BateryVoltage = data[0];
            ConfNumber = data[1];
            // BitConverter reads in the machine's byte order, which is little-endian on the usual
            // platforms.
            DeviceState = BitConverter.ToUInt16(data, 2);
            MemoryState = data[4];
            TimeZone = data[5];
            SetTime(data.Skip(6).Take(4).ToArray());
            Alarm1 = BitConverter.ToUInt16(data, 10);
            Alarm2 = BitConverter.ToUInt16(data, 12);
            SetChannelValues(data.Skip(14).Take(192).ToArray(),
                DeviceTime, Alarm1, Alarm2, valuePCTime);
            ValueTS = new FloatAndStateCommon(data, 206);
            Aux0 = data[210];
            Aux1 = data[211];
            SetupAct = data[212];
        }


        public void SetTime(byte[] timeInArray)
        {
            if (timeInArray == null)
                throw new ArgumentNullException(nameof(timeInArray));
            if (timeInArray.Length != sizeof(UInt32))
                throw new ArgumentOutOfRangeException(nameof(timeInArray), "timeInArray must be 4 byte length.");

            DeviceTime = DateTimeConverts.BytesToDateTime(timeInArray);
        }

        public void SetChannelValues(byte[] valuesInArray, DateTime aValueDateTime, UInt16 alarm1, UInt16 alarm2, DateTime valuePCTime)
        {
            if (valuesInArray == null)
                throw new ArgumentNullException(nameof(valuesInArray));
            if (valuesInArray.Length != 192)
                throw new ArgumentOutOfRangeException(nameof(valuesInArray), "Argument valuesInArray must have 12*16 byte. 16 channels for 3 FloatAndState values.");

            for (int channelNumber = 1; channelNumber <= MULTILOGGER_MAX_CHANNELS; channelNumber++)
            {
                // Channel n uses bit n-1, so alarm1 = 0x0005 sets Alarm1 on channels 1 and 3 only.
                bool channelAlarm1 = (alarm1 & (1 << (channelNumber - 1))) != 0;
                bool channelAlarm2 = (alarm2 & (1 << (channelNumber - 1))) != 0;

                ChannelCurrentMeasuredDataDecoded channel = GetChannelByNumber(channelNumber);
                // Channels that are missing or of another type are skipped silently and keep their
                // previous values.
                if (channel == null || !(channel is MultiloggerChannelCurrentMeassuredDataDecoded))
                    continue;
                (channel as MultiloggerChannelCurrentMeassuredDataDecoded).SetValues(valuesInArray.Skip(12 * (channelNumber - 1)).Take(12).ToArray(), aValueDateTime, valuePCTime, channelAlarm1, channelAlarm2);
            }
        }
    }
}
