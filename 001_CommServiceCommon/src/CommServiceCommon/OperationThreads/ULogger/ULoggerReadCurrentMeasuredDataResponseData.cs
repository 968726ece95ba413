/*
 * Wraps the raw current-measurement reply and decodes fields on demand. Each property reads fixed
 * offsets of Data on every access, and array-valued ones return fresh copies. Per-channel values,
 * minima, maxima and their times come through a nested indexer that maps a channel index 0 to 7 to
 * a four-byte slice. The constructor checks only for null, so a short buffer surfaces as an
 * exception when a property reaches past its end. The time properties throw when
 * IsBasicVariantOnly is set.
 */
using Melvitia.CommunicationLibraryCommon.Protocols.OndraProtocols;
using Melvitia.CommunicationLibraryCommon.Protocols.OndraProtocols.ULoggerProtocol;
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerReadCurrentMeasuredDataResponseData : ULoggerResponseData, IReadCurrentMeasuredResponseData
    {
        #region Ctor

        /// <summary>
        /// The variant flag comes from the caller, not from the length of Data, and gates the time
        /// properties.
        /// </summary>
        public ULoggerReadCurrentMeasuredDataResponseData(byte[] data, bool isBasicVariantOnly)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }

            Data = data;
            IsBasicVariantOnly = isBasicVariantOnly;
        }

        #endregion Ctor

        #region Properties

        [DataMember]
        public byte[] Data { get; private set; }

        [DataMember]
        public bool IsBasicVariantOnly { get; private set; }

        #endregion Properties

        public byte[] SlfBat
        {
            get
            {
                byte[] slfbat = new byte[4];
                Array.Copy(Data, slfbat, 4);
                return slfbat;
            }
        }

        public byte BattP
        {
            get
            {
                return Data[4];
            }
        }

        public byte NConf
        {
            get
            {
                return Data[5];
            }
        }

        public ushort AState
        {
            get
            {
                // Bytes 6 and 7 feed the shared AState decoder.
                return OndraProtoAStateHelper.ByteArrayToAState(Data, 6);
            }
        }

        public byte MemOccP
        {
            get
            {
                return Data[8];
            }
        }

        public byte TimeZone
        {
            get
            {
                return Data[9];
            }
        }

        public byte[] ATime
        {
            get
            {
                byte[] atBytes = new byte[4];
                Array.Copy(Data, 10, atBytes, 0, 4);
                return atBytes;
            }
        }

        public byte Alarm1
        {
            get
            {
                return Data[14];
            }
        }

        public byte Alarm2
        {
            get
            {
                return Data[15];
            }
        }

        #region Values, MinValues, MaxValues

        public ULoggerReadCurrentMeasuredDataResponseDataValuesIndexer Values
        {
            get
            {
                // Values, MinValues and MaxValues share one block from offset 16 with 12 bytes per
                // channel: value at +0, min at +4, max at +8. For example, channel 2's max is
                // bytes 16 + 8 + 2*12 = 48 to 51.
                return new ULoggerReadCurrentMeasuredDataResponseDataValuesIndexer(16, 0, 12, Data);
            }
        }

        public ULoggerReadCurrentMeasuredDataResponseDataValuesIndexer MinValues
        {
            get
            {
                return new ULoggerReadCurrentMeasuredDataResponseDataValuesIndexer(16, 4, 12, Data);
            }
        }

        public ULoggerReadCurrentMeasuredDataResponseDataValuesIndexer MaxValues
        {
            get
            {
                return new ULoggerReadCurrentMeasuredDataResponseDataValuesIndexer(16, 8, 12, Data);
            }
        }

        #endregion Values, MinValues, MaxValues

        /// <summary>
        /// The Aux bytes follow the eight 12-byte channel records, which end at 16 + 96 = 112.
        /// </summary>
        public byte Aux0
        {
            get
            {
                return Data[112];
            }
        }

        public byte Aux1
        {
            get
            {
                return Data[113];
            }
        }

        public byte SetupAct
        {
            get
            {
                return Data[114];
            }
        }

        /// <summary>
        /// DevON is returned as the raw byte, unlike the device-states reply, which reduces it to a
        /// bool.
        /// </summary>
        public byte DevON
        {
            get
            {
                return Data[115];
            }
        }

        #region IsBasicVariantOnly = false properties

        #region Times

        /// <summary>
        /// The time blocks use four bytes per channel: ClrTimes from 116, MaxTimes from 148 and
        /// MinTimes from 180. Each block spans 8 × 4 = 32 bytes, so channel 7's min time occupies
        /// bytes 208 to 211.
        /// </summary>
        public ULoggerReadCurrentMeasuredDataResponseDataValuesIndexer ClrTimes
        {
            get
            {
                if (IsBasicVariantOnly)
                    throw new InvalidOperationException("ULoggerReadCurrentMeasuredDataResponseData.ClrTimes can not be called when IsBasicVariantOnly");
                return new ULoggerReadCurrentMeasuredDataResponseDataValuesIndexer(116, 0, 4, Data);
            }
        }

        public ULoggerReadCurrentMeasuredDataResponseDataValuesIndexer MinTimes
        {
            get
            {
                if (IsBasicVariantOnly)
                    throw new InvalidOperationException("ULoggerReadCurrentMeasuredDataResponseData.MinTimes can not be called when IsBasicVariantOnly");
                return new ULoggerReadCurrentMeasuredDataResponseDataValuesIndexer(180, 0, 4, Data);
            }
        }

        public ULoggerReadCurrentMeasuredDataResponseDataValuesIndexer MaxTimes
        {
            get
            {
                if (IsBasicVariantOnly)
                    throw new InvalidOperationException("ULoggerReadCurrentMeasuredDataResponseData.MaxTimes can not be called when IsBasicVariantOnly");
                return new ULoggerReadCurrentMeasuredDataResponseDataValuesIndexer(148, 0, 4, Data);
            }
        }

        #endregion Times

        #endregion IsBasicVariantOnly = false properties

        #region ULoggerReadCurrentMeasuredDataResponseDataValuesIndexer

        public class ULoggerReadCurrentMeasuredDataResponseDataValuesIndexer
        {
            /// <summary>
            /// These hold the block offset, the offset of the field inside a channel's record, and
            /// the record length per channel.
            /// </summary>
            private int startOffset;
            private int channelOffset;
            private int channelLength;
            /// <summary>
            /// This is the same array as the owner's Data, so the indexer always reads its current
            /// contents.
            /// </summary>
            private byte[] data;

            public ULoggerReadCurrentMeasuredDataResponseDataValuesIndexer(int startOffset, int channelOffset, int channelLength, byte[] data)
            {
                this.startOffset = startOffset;
                this.channelOffset = channelOffset;
                this.channelLength = channelLength;
                this.data = data;
            }

            /// <summary>
            /// Returns a fresh four-byte copy at startOffset + channelOffset + index ×
            /// channelLength; indices outside 0 to 7 throw before any copy.
            /// </summary>
            public byte[] this[int index]
            {
                get
                {
                    if (index < 0 || index > 7)
                    {
                        throw new IndexOutOfRangeException("ULoggerReadCurrentMeasuredDataResponseDataValuesIndexer: index must be in range 0..7");
                    }
                    byte[] ret = new byte[4];
                    Array.Copy(data, startOffset + channelOffset + index * channelLength, ret, 0, 4);
                    return ret;
                }
            }
        }

        #endregion ULoggerReadCurrentMeasuredDataResponseDataValuesIndexer
    }
}
