/*
 * Decodes a 30-byte current-measurement frame from an SGX sensor into header fields and four
 * channel values. The parameterless constructor must run first: it creates channels numbered 1 to
 * 4, and the decoding then looks them up by number. ComputeValues reads the header fields and
 * passes the last 16 bytes and the alarm byte to SetChannelValues. SetChannelValues gives each
 * channel its own 4-byte value and two alarm flags. A channel's IsAlarm is worked out from those
 * two flags.
 */
using System;
using System.Linq;

using Melvitia.CommunicationLibraryCommon.Protocols.OndraProtocols;

namespace Melvitia.CommService.Common.OperationThreads.SgxSensor
{
    public class SgxSensorCurrentMeassuredDataDecoded : DeviceCurrentMeasuredDataDecoded
    {
        public const byte SGX_SENSOR_MAX_CHANNELS = 4;
        public SgxSensorCurrentMeassuredDataDecoded()
        {
            // Channel numbers are 1-based, matching the bit arithmetic and lookups in
            // SetChannelValues.
            for (int i = 1; i <= SGX_SENSOR_MAX_CHANNELS; i++)
            {
                this.Channels.Add(new SgxSensorChannelCurrentMeassuredDataDecoded(i));                
            }
        }

        public SgxSensorCurrentMeassuredDataDecoded(byte[] data, DateTime valuePCTime)
            : this()
        {
            this.ComputeValues(data, valuePCTime);
        }

        public byte NConf { get; private set; }

        public byte BattP { get; private set; }

        public byte Alarm { get; private set; }

        public UInt16 AState { get; private set; }

        public UInt16 CntOut { get; private set; }

        public UInt16 CntIn { get; private set; }

        public UInt16 CntErr { get; private set; }

        public void ComputeValues(byte[] data, DateTime valuePCTime)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            // The frame must be exactly 0x1E (30) bytes, or nothing is decoded.
            if (data.Length != 0x1E)
                throw new ArgumentOutOfRangeException("data", "Argument data must be 0xd4 length.");

            this.NConf = data[0];
            BattP = data[1];
            Alarm = data[2];
            AState = OndraProtoAStateHelper.ByteArrayToAState(data, 4);
            // BitConverter reads the counters in the platform's byte order.
            CntOut = BitConverter.ToUInt16(data, 6);
            CntIn = BitConverter.ToUInt16(data, 8);
            CntErr = BitConverter.ToUInt16(data, 10);

            // Bytes 14 to 29 hold the four 4-byte channel values; the single Alarm byte widens to
            // UInt16, so both alarm sets come from its 8 bits.
            SetChannelValues(data.Skip(14).Take(16).ToArray(), Alarm, valuePCTime);
        }

        public void SetChannelValues(byte[] valuesInArray, UInt16 alarm, DateTime valuePCTime)
        {
            if (valuesInArray == null)
                throw new ArgumentNullException("valuesInArray");

            // Four channels of 4 bytes each must give exactly 16 bytes.
            if (valuesInArray.Length != SGX_SENSOR_MAX_CHANNELS*4)
                throw new ArgumentOutOfRangeException("valuesInArray",
                    "Argument valuesInArray must have 4*4 byte. 4 channels for FloatAndState values.");

            for (int i = 1; i <= SGX_SENSOR_MAX_CHANNELS; i++)
            {
                // Channel i takes alarm A from bit i-1 and alarm B from bit i+3; with alarm 0x21,
                // channel 1 gets A and channel 2 gets B.
                bool channelAlarmA = ((alarm & (1 << (i - 1))) != 0);
                bool channelAlarmB = ((alarm & (1 << ((i + 4) - 1))) != 0);
                ChannelCurrentMeasuredDataDecoded ch = GetChannelByNumber(i);
                // Channels that are missing or of another type are skipped. The slice stride is
                // SGX_SENSOR_MAX_CHANNELS, which equals the 4-byte value size, so channel i reads
                // from offset 4*(i-1).
                if (ch != null && ch is SgxSensorChannelCurrentMeassuredDataDecoded)
                    (ch as SgxSensorChannelCurrentMeassuredDataDecoded).SetValues(
                        valuesInArray.Skip(SGX_SENSOR_MAX_CHANNELS*(i - 1)).Take(4).ToArray(), valuePCTime, channelAlarmA, channelAlarmB);
            }
        }
    }

    /// <summary>
    /// Channel value whose alarm state is held as two separate flags.
    /// </summary>
    public class SgxSensorChannelCurrentMeassuredDataDecoded : ChannelCurrentMeasuredDataDecoded
    {
        public bool Alarm1 { get; set; }
        public bool Alarm2 { get; set; }
        /// <summary>
        /// Derived from Alarm1 or Alarm2; the setter discards any value, so assigning IsAlarm has
        /// no effect.
        /// </summary>
        public override bool IsAlarm
        {
            get { return this.Alarm1 || this.Alarm2; }
            set { }
        }

        public SgxSensorChannelCurrentMeassuredDataDecoded(int aNumber)
            : base(aNumber)
        {
        }

        /// <summary>
        /// SetValues sets ValueTime to the PC time, so the device time must be assigned after it;
        /// reversing the two lines would lose aValueDateTime.
        /// </summary>
        public SgxSensorChannelCurrentMeassuredDataDecoded(int aNumber, byte[] channelInArray, DateTime aValueDateTime, DateTime valuePCTime, bool aAlarm1, bool aAlarm2)
            : base(aNumber)
        {
            SetValues(channelInArray, valuePCTime, aAlarm1, aAlarm2);
            this.ValueTime = aValueDateTime;
        }

        public void SetValues(byte[] channelInArray, DateTime valuePCTime, bool aAlarm1, bool aAlarm2)
        {
            if (channelInArray == null)
                throw new ArgumentNullException("channelInArray");

            if (channelInArray.Length != 4)
                throw new ArgumentOutOfRangeException("channelInArray", "Argument channelInArray must be 4 length.");

            // Both times take the PC timestamp; no device timestamp is known at this point.
            this.ValueTime = valuePCTime;
            this.ValuePCTime = valuePCTime;
            // The whole 4-byte array becomes one FloatAndStateCommon read from offset 0.
            this.Actual = new Types.FloatAndStateCommon(channelInArray, 0);

            Alarm1 = aAlarm1;
            Alarm2 = aAlarm2;
        }
    }
}
