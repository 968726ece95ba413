/*
 * Decodes a 16-byte RTC reply into the device clock time, a low-voltage flag and the PC time at
 * which the reply was decoded. Once the length check passes, any failure while building the
 * DateTime is caught. Its message is kept in ErrMsgForInvalidDtDevice and ValidDtDevice stays
 * false.
 */
using Melvitia.Utils.ConvertUtils;
using System;
using System.Runtime.Serialization;

namespace Melvitia.CommService.Common.OperationThreads.WebSensor2
{
    [DataContract]
    public class WebSensor2ReadFromRtcResponseData : WebSensor2ResponseData, IRtcBasic
    {
        public byte[] data { get; set; } //NOSONAR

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

        public WebSensor2ReadFromRtcResponseData(byte[] data)
        {
            if (data.Length != 16)
            {
                throw new ArgumentOutOfRangeException(nameof(data));
            }    
            
            this.data = data;

            ValidDtDevice = false;

            try
            {
                // Device DateTime
                LowVoltageDetect = (data[2] & 0b10000000) != 0;
                int year = data[8].BcdToInt();
                // Two-digit year pivot: values above 70 map to the 1900s, so 71 gives 1971 and 70
                // gives 2070.
                year = year > 70 ? (1900 + year) : (2000 + year);
                // Field bytes: month at 7, day at 5, hour at 4, minute at 3, and seconds in the
                // low 7 bits of byte 2, whose top bit is the low-voltage flag. Byte 6 is not read.
                DtDevice = new DateTime(year, data[7].BcdToInt(), data[5].BcdToInt(), data[4].BcdToInt(), data[3].BcdToInt(), ((byte)(data[2] & 0x7F)).BcdToInt());
                DtCommService = DateTime.Now;
                ValidDtDevice = true;
            }
            catch (Exception ex)
            {
                ErrMsgForInvalidDtDevice = ex.Message;
            }
        }
    }
}
