/*
 * Registers the three DataLink event sources under one shared custom log, creating only the ones
 * not already present. It then tries to raise the log's size limit. DeleteEventLog removes the
 * whole log.
 */
using System.Diagnostics;

namespace Melvitia.DataLinkCommon
{
    public static class DatalinkEventLogHelper
    {
        public static void CreateEventLogAndSources()
        {
            EventSourceCreationData sourceData = new EventSourceCreationData(Consts.DATALINK_SRC, Consts.LOG);
            if (!EventLog.SourceExists(Consts.DATALINK_SRC))
            {
                EventLog.CreateEventSource(sourceData);
            }
            // The same creation-data object is reused with only Source changed, so all three
            // sources go to the same log.
            sourceData.Source = Consts.DATALINK_COMMUNICATION_SRC;
            if (!EventLog.SourceExists(Consts.DATALINK_COMMUNICATION_SRC))
            {
                EventLog.CreateEventSource(sourceData);
            }
            sourceData.Source = Consts.DATALINK_BUSINESS_SRC;
            if (!EventLog.SourceExists(Consts.DATALINK_BUSINESS_SRC))
            {
                EventLog.CreateEventSource(sourceData);
            }
            try
            {
                // This sets the limit to 16 * 1024 KB, that is 16 MB. Any error is swallowed, so
                // source registration still completes and the log keeps its previous limit.
                using (EventLog log = new EventLog(Consts.LOG))
                    log.MaximumKilobytes = 16 * 1024;
            }
            catch { }
        }

        public static void DeleteEventLog()
        {
            EventLog.Delete(Consts.LOG);
        }
    }
}
