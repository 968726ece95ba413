/*
 * Shared string constants: the service name, display name and description, the event log name, and
 * the three event source names that DatalinkEventLogHelper registers under that log.
 */
namespace Melvitia.DataLinkCommon
{
    public class Consts
    {
        public const string DATALINK_SVC_NAME = "DataLinkSvc";
        public const string DATALINK_SVC_DISPLAY_NAME = "DataLink Service";
        public const string DATALINK_SVC_DESCRIPTION = "DataLink Service collects measured data from devices.";
        public const string LOG = "DataLink";
        public const string DATALINK_SRC = "DataLink - Service";
        public const string DATALINK_COMMUNICATION_SRC = "DataLink - Communication";
        public const string DATALINK_BUSINESS_SRC = "DataLink - Business";
    }
}
