/*
 * Decodes an 8-byte ULogger clock reading into a device timestamp and a low-voltage flag, and
 * stamps the local PC time beside it. A null array or a wrong length throws. After the length
 * check, any decoding exception is caught: ValidDtDevice stays false and the message is stored
 * instead.
 */
using System;
using System.Runtime.Serialization;

using Melvitia.Utils.ConvertUtils;

namespace Melvitia.CommService.Common.OperationThreads.ULogger
{
    [DataContract]
    public class ULoggerReadFromRtcResponseData : ULoggerResponseData, IRtcBasic
    {
        public byte[] data { get; set; }

        [DataMember]
        public bool LowVoltageDetect { get; set; }
        [DataMember]
        public bool ValidDtDevice { get; set; }
        [DataMember]
        public string ErrMsgForInvalidDtDevice { get; set; }
        [DataMember]
        public DateTime DtDevice { get; set; }
        [DataMember]
        public DateTime DtCommService { get; set; }

        public ULoggerReadFromRtcResponseData(byte[] data)
        {
            if (data.Length != 8)
                throw new ArgumentOutOfRangeException("data");

            this.data = data;
            this.ValidDtDevice = false;
            try
            {
                // Bit 0 of byte 0 is read before the date is parsed, so the flag survives a date
                // failure.
                LowVoltageDetect = (data[0] & 0x01) != 0;

                int tmpYear = Numerics.BcdToInt(data[7]);
                // If BcdToInt returns 85, the year becomes 1985; if it returns 24 or exactly 70,
                // the year becomes 2024 or 2070.
                tmpYear = tmpYear > 70 ? 1900 + tmpYear : 2000 + tmpYear;
                // Bytes map as follows: 7 year, 6 month, 4 day, 3 hour, 2 minute, 1 second. Byte 5
                // is not read.
                this.DtDevice = new DateTime(tmpYear,
                            Numerics.BcdToInt(data[6]),
                            Numerics.BcdToInt(data[4]),
                            Numerics.BcdToInt(data[3]),
                            Numerics.BcdToInt(data[2]),
                            Numerics.BcdToInt(data[1])
                            );
                // Set only after a successful decode, so on failure DtCommService keeps its
                // default value.
                this.DtCommService = DateTime.Now;
                this.ValidDtDevice = true;
            }
            catch (Exception err)
            {
                ErrMsgForInvalidDtDevice = err.Message;
            }
        }
    }
}
