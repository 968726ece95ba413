using System;
using System.Runtime.Serialization;
using Melvitia.Utils.ConvertUtils;

namespace Melvitia.CommService.Common.OperationThreads.Commeter
{
    /// <summary>
    /// Reprezentuje Response Data pro read RTC operation zalozenou na operaci u multilogeru.
    /// </summary>
    [DataContract]
    public class CommeterReadRTCResponseData : CommeterResponseData, IRtcBasic
    {
        [DataMember]
        public byte[] data { get; set; }

        /// <summary>
        /// Indikuje zda se podarilo precist datum a cas RTC z zarizeni.
        /// </summary>
        [DataMember]
        public bool ValidDtDevice { get; set; }

        /// <summary>
        /// Ve Flasheru vždy false.
        /// </summary>
        public bool LowVoltageDetect { get { return false; } }

        /// <summary>
        /// Popisna chyba RTC z zarizeni.
        /// </summary>
        [DataMember]
        public string ErrMsgForInvalidDtDevice { get; set; }

        /// <summary>
        /// Datum a cas dekodovany z RTC z zarizeni.
        /// </summary>
        [DataMember]
        public DateTime DtDevice { get; set; }

        /// <summary>
        /// Datum a cas dopocitane ve CS
        /// </summary>
        [DataMember]
        public DateTime DtCommService { get; set; }

        /// <summary>
        /// A null or short array and impossible date values all throw inside the try, leaving
        /// ValidDtDevice false with the message stored.
        /// </summary>
        public CommeterReadRTCResponseData(byte[] data)
        {
            this.data = data;

            this.ValidDtDevice = false;

            try
            {
                // Each field is a tens digit times ten plus a units digit, e.g. data[12]=2 and
                // data[11]=4 give 24.
                int year = (10 * data[12]) + data[11];
                // Pivot at 80: 0..79 map to 20xx and 80..99 map to 19xx, so 24 gives 2024 and 85
                // gives 1985.
                if (year < 80)
                {
                    year += 2000;
                }
                else
                {
                    year += 1900;
                }
                int month = (10 * data[10]) + data[9];
                int day = (10 * data[8]) + data[7];
                // Only the low three bits of data[5] form the hour tens digit; the upper bits are
                // ignored.
                int hour = (10 * (data[5] & 0x07)) + data[4];
                // The minute and second units bytes go through BcdToInt, while the other digits
                // are used as they are.
                int min = (10 * data[3]) + Numerics.BcdToInt(data[2]);
                int sec = (10 * data[1]) + Numerics.BcdToInt(data[0]);
                this.DtDevice = new DateTime(year, month, day, hour, min, sec);

                this.DtCommService = DateTime.Now;

                this.ValidDtDevice = true;
            }
            catch (Exception ex)
            {
                this.ErrMsgForInvalidDtDevice = ex.Message;
            }
        }
    }
}
