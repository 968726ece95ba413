/*
 * Decodes a 30-byte LoraSensor current-data frame into header fields and four channel objects. The
 * parameterless constructor creates channels 1 to 4. The data constructor then runs ComputeValues,
 * which reads the header and passes the 16 bytes from offset 14, together with the Alarm byte, to
 * SetChannelValues. That method splits the 16 bytes into four 4-byte slices and derives each
 * channel's two alarm flags from Alarm bits.
 */
using System;
using System.Linq;
using Melvitia.CommunicationLibraryCommon.Protocols.OndraProtocols;
using Melvitia.Types;

namespace Melvitia.CommService.Common.OperationThreads.LoraSensor
{
    /// <summary>
    /// Represents current measured data decoded.
    /// </summary>
    public class LoraSensorCurrentMeassuredDataDecoded : DeviceCurrentMeasuredDataDecoded
    {
        /// <summary>
        /// Max number of channels for lora.
        /// </summary>
        public const byte LORA_SENSOR_MAX_CHANNELS = 4;

        /// <summary>
        /// Ctor
        /// </summary>
        public LoraSensorCurrentMeassuredDataDecoded() : base()
        {
            // Channels are numbered from 1, which matches the GetChannelByNumber(i) lookups in
            // SetChannelValues.
            for (var i = 1; i <= LORA_SENSOR_MAX_CHANNELS; i++)
            {
                Channels.Add(new LoraSensorChannelCurrentMeassuredDataDecoded(i));
            }
        }

        /// <summary>
        /// Ctor from data received from device.
        /// </summary>
        /// <param name="data"></param>
        public LoraSensorCurrentMeassuredDataDecoded(byte[] data, DateTime valuePCTime) : this()
        {
            ComputeValues(data, valuePCTime);
        }

        /// <summary>
        /// Reprezentuje NConf.
        /// </summary>
        public byte NConf { get; private set; }

        public byte BattP { get; private set; }

        /// <summary>
        /// Reprezentuje vlastní stav, System Status Word
        /// </summary>
        public byte Alarm { get; private set; }

        public ushort AState { get; private set; }

        public ushort CntOut { get; private set; }

        public ushort CntIn { get; private set; }

        public ushort CntErr { get; private set; }

        public void ComputeValues(byte[] data, DateTime valuePCTime)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            if (data.Length != 30)
            {
                throw new ArgumentOutOfRangeException(nameof(data), "Argument data must be 0xd4 length.");
            }

            NConf = data[0];
            BattP = data[1];
            Alarm = data[2];
            AState = OndraProtoAStateHelper.ByteArrayToAState(data, 4);
            // The counters are read with BitConverter, so their byte order follows the host
            // machine's endianness.
            CntOut = BitConverter.ToUInt16(data, 6);
            CntIn = BitConverter.ToUInt16(data, 8);
            CntErr = BitConverter.ToUInt16(data, 10);

            // Bytes 14 to 29 hold the channel values, four bytes per channel in order; channel 3,
            // for example, uses bytes 22 to 25.
            SetChannelValues(data.Skip(14).Take(LORA_SENSOR_MAX_CHANNELS * 4).ToArray(), Alarm, valuePCTime);
        }

        public void SetChannelValues(byte[] valuesInArray, ushort alarm, DateTime valuePCTime)
        {
            if (valuesInArray == null)
            {
                throw new ArgumentNullException(nameof(valuesInArray));
            }
            if (valuesInArray.Length != LORA_SENSOR_MAX_CHANNELS * 4)
            {
                throw new ArgumentOutOfRangeException(nameof(valuesInArray),
                    "Argument valuesInArray must have 4*4 byte. 4 channels for FloatAndState values.");
            }

            for (var i = 1; i <= LORA_SENSOR_MAX_CHANNELS; i++)
            {
                // Bit i-1 gives Alarm1 and bit i+3 gives Alarm2. For example, an alarm value of
                // 0x21 sets Alarm1 on channel 1 (bit 0) and Alarm2 on channel 2 (bit 5).
                var alarm1 = (alarm & (1 << (i - 1))) != 0;
                var alarm2 = (alarm & (1 << (i + 4 - 1))) != 0;

                var channel = this.GetChannelByNumber(i);

                // A channel number that is missing, or a channel of another class, is skipped
                // without error, and its previous values stay as they were.
                if (channel == null)
                {
                    continue;
                }

                if (channel is LoraSensorChannelCurrentMeassuredDataDecoded)
                {
                    (channel as LoraSensorChannelCurrentMeassuredDataDecoded).SetValues(
                        valuesInArray.Skip(4 * (i - 1)).Take(4).ToArray(), valuePCTime, alarm1, alarm2);
                }
            }
        }
    }
}
