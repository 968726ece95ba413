/*
 * Base request data for RS logger operations, listing six derived request types for data-contract
 * serialization. It carries a skip flag and an optional 4-byte CompanyCode. Verify checks the
 * code's length, and ToString appends both values to the base text.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

namespace Melvitia.CommService.Common.OperationThreads.RSLogger
{
    [DataContract]
    [KnownType(typeof(RSLoggerReadConfRequestData))]
    [KnownType(typeof(RSLoggerWriteConfRequestData))]
    [KnownType(typeof(RSLoggerWriteRTCRequestData))]
    [KnownType(typeof(RSLoggerReadCurrentMeasuredDataRequestData))]
    [KnownType(typeof(RSLoggerClearCounterMinMaxAlarmIndicationRequestData))]
    [KnownType(typeof(RSLoggerSetBaterryExchangeRequestData))]
    public class RSLoggerRequestData : OpRequestData
    {
        [DataMember]
        public bool SkipCompanyCodeCheck { get; set; }

        [DataMember]
        public byte[] CompanyCode { get; set; }

        public override void Verify()
        {
            // A null CompanyCode passes. Only a non-null array whose length is not 4 throws; for
            // example, a 3-byte array raises ArgumentOutOfRangeException.
            if ((CompanyCode != null) && (CompanyCode.Length != 4))
                throw new ArgumentOutOfRangeException("CompanyCode");
        }

        public override string ToString()
        {
            StringBuilder rtr = new StringBuilder(base.ToString())
                .AppendLine("class RSLoggerRequestData:")
                .Append("SkipCompanyCodeCheck = ").AppendLine(SkipCompanyCodeCheck.ToString())
                .Append("CompanyCode = ").AppendLine(CompanyCode == null ? "NULL" : ("0x" + BitConverter.ToString(CompanyCode)))
                .AppendLine();

            return rtr.ToString();
        }
    }
}
