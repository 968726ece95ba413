/*
 * Starts the DataLink pieces in order: event log and sources, registry configuration, statistics
 * start time, then a diagnostic web page on the loopback address at the configured port.
 */
using System;
using System.Threading;
using Melvitia.DataLinkCommon;

namespace Melvitia.Examples
{
    /// <summary>
    /// The DataLink service's start-up part: event log, configuration, diagnostic page.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            DatalinkEventLogHelper.CreateEventLogAndSources();
            try
            {
                DataLinkConfig.Instance.ReadConfFromRegistry();
            }
            catch (Exception ex)
            {
                // A failed configuration read is only printed; start-up goes on with whatever the
                // configuration instance already holds.
                Console.WriteLine(ex.Message);
            }
            Statistics.SetStartDt();

            string url = "http://127.0.0.1:" + DataLinkConfig.Instance.DiagPort + "/";
            new WebServer(req => Diag.GetDiag(), url).Run();
            Console.WriteLine("Diagnostic page at " + url);
            // Keeps Main from returning, so the process runs until it is stopped from outside.
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
