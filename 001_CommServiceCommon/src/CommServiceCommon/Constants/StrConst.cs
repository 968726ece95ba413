/*
 * Shared string constants: exception texts and parameter names, then service naming strings.
 * Because every member is const, callers copy the value into their own compiled code, so changing
 * a value takes effect only once those callers are rebuilt.
 */
namespace Melvitia.CommService.Common.Constants
{
    public static class StrConst
    {
        /// <summary>
        /// FixExceptionDataLength and FixExceptionDataNull both hold "data", so text built from
        /// either cannot tell the length case from the null case.
        /// </summary>
        public const string FixExceptionDataLength = "data";
        public const string FixExceptionDataNull = "data";
        public const string FixExceptionInvalidLengthOfPagesMask = "Invalid length of PagesMask";
        public const string FixExceptionClearMinMaxChannelsMask = "ClearMinMaxChannelsMask";
        public const string FixExceptionClearMinMaxChannelsMaskLength = "ClearMinMaxChannelsMask.Length";
        public const string FixExceptionPin = "Pin";
        /// <summary>
        /// Like the data pair, both deviceInfoData constants hold the same value.
        /// </summary>
        public const string FixExceptionDeviceInfoDataLength = "deviceInfoData";
        public const string FixExceptionDeviceInfoDataNull = "deviceInfoData";
        public const string FixExceptionReadConfDataNull = "readConfData";
        public const string FixExceptionConfDataLength = "Invalid length of FlashData.";
        public const string FixExceptionSetTimeWithoutErase = "It is forbidden to set new time in device without deleting data memory.";
        public const string FixExceptionWriteToRtcDataNull = "Flag WriteToRtc enabled, but WriteToRtcData is null.";

        #region Logging Srouces Names

        public const string FixCommSvcName = "MeasDevsDataLogsCommSvc";

        /// <summary>
        /// FixCommSvcDisplayName and FixCommSvcDescription hold identical text.
        /// </summary>
        public const string FixCommSvcDisplayName = "Communication Service for measuring devices and dataloggers";
        public const string FixCommSvcDescription = "Communication Service for measuring devices and dataloggers";
        /// <summary>
        /// Each part starts with " - ", so appending one to FixCommSvcName gives, for example,
        /// "MeasDevsDataLogsCommSvc - Service".
        /// </summary>
        public const string FixCommSvcPartService = " - Service";
        public const string FixCommSvcPartOperations = " - Operations";
        public const string FixCommSvcPartCommunication = " - Communication";

        #endregion

        public const string FixExceptionBindingNull = "binding";
        /// <summary>
        /// The Empty variant is a full sentence, while the Null variant is only the bare
        /// identifier.
        /// </summary>
        public const string FixExceptionSvcEndPointUriEmpty = "serviceEndpointUri not entered";
        public const string FixExceptionSvcEndPointUriNull = "serviceEndpointUri";

    }
}
