/*
 * Holds one LoraSensor channel's current reading: a value decoded from four bytes, plus two alarm
 * flags whose OR forms IsAlarm. Values arrive through SetValues, which the full constructor calls
 * before it replaces ValueTime with the device timestamp.
 */
using System;
using Melvitia.Types;

namespace Melvitia.CommService.Common.OperationThreads.LoraSensor
{
    /// <summary>
    /// REpresents channel for current meassured data decoded.
    /// </summary>
    public class LoraSensorChannelCurrentMeassuredDataDecoded : ChannelCurrentMeasuredDataDecoded
    {
        /// <summary>
        /// Alarm1
        /// </summary>
        public bool Alarm1 { get; set; }

        /// <summary>
        /// Alarm2
        /// </summary>
        public bool Alarm2 { get; set; }

        /// <summary>
        /// The setter discards writes, so IsAlarm reads Alarm1 || Alarm2 whatever a caller assigns.
        /// </summary>
        public override bool IsAlarm
        {
            get { return Alarm1 || Alarm2; }
            set { /* ReadOnly */ }
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="aNumber">Ordinal number of Channel.</param>
        public LoraSensorChannelCurrentMeassuredDataDecoded(int aNumber) : base(aNumber)
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="aNumber"></param>
        /// <param name="channelInArray"></param>
        /// <param name="aValueDateTime"></param>
        /// <param name="aAlarm1"></param>
        /// <param name="aAlarm2"></param>
        public LoraSensorChannelCurrentMeassuredDataDecoded(int aNumber, byte[] channelInArray,
            DateTime aValueDateTime, DateTime valuePCTime, bool aAlarm1, bool aAlarm2) : base(aNumber)
        {
            // The order matters. SetValues sets ValueTime to the PC time, and the next line
            // replaces it with the device time; reversing the two lines would lose the device
            // time.
            SetValues(channelInArray, valuePCTime, aAlarm1, aAlarm2);
            ValueTime = aValueDateTime;
        }

        public void SetValues(byte[] channelInArray, DateTime valuePCTime, bool aAlarm1, bool aAlarm2)
        {
            if (channelInArray == null)
            {
                throw new ArgumentNullException(nameof(channelInArray));
            }
            if (channelInArray.Length != 4)
            {
                throw new ArgumentOutOfRangeException(nameof(channelInArray),
                    "Argument channelInArray must be 4 length.");
            }

            // When SetValues is called alone, ValueTime and ValuePCTime both get the PC time.
            ValueTime = valuePCTime;
            ValuePCTime = valuePCTime;
            // The value is read from offset 0 of the array, which the checks above guarantee is
            // exactly four bytes.
            Actual = new FloatAndStateCommon(channelInArray, 0);
            Alarm1 = aAlarm1;
            Alarm2 = aAlarm2;
        }
    }
}
