/*
 * Constant strings for the service's name, display name and description, and labels for its
 * service, operations and communication log sources.
 */
namespace Melvitia.CommService.Common.Service
{
    public static class Consts
    {
        /// <summary>
        /// These are compile-time constants, so a change needs every assembly that references them
        /// to be rebuilt.
        /// </summary>
        public const string COMM_SVC_NAME = "MeasDevsDataLogsCommSvc";

        public const string COMM_SVC_DISPLAY_NAME = "Communication Service for measuring devices and dataloggers";
        public const string COMM_SVC_DESCRIPTION = "Communication Service for measuring devices and dataloggers";

        public const string LOG = "Communication Service for measuring devices and dataloggers";
        /// <summary>
        /// The three source labels share the LOG text and differ only by their suffix.
        /// </summary>
        public const string COMMSERVICE_SRC =
            "Communication Service for measuring devices and dataloggers - Service";
        public const string COMMSERVICE_OPERATIONS_SRC =
            "Communication Service for measuring devices and dataloggers - Operations";
        public const string COMMSERVICE_COMMUNICATION_SRC =
            "Communication Service for measuring devices and dataloggers - Communication";
    }
}
