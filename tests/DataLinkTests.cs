using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Melvitia.DataLinkCommon;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Melvitia.Tests
{
    /// <summary>
    /// Parallel runs are switched off for the whole assembly because these tests share registry
    /// keys, the MONO_EVENTLOG_TYPE variable and the DataLinkConfig singleton. Dispose clears both
    /// registry trees so that no test sees values left by another.
    /// </summary>
    public class DataLinkConfigTests : IDisposable
    {
        private const string Root = @"HKEY_LOCAL_MACHINE\SOFTWARE\";
        private const string Svc = @"MelvitiaLoggers\DataLinkSvc\";

        /// <summary>
        /// Writes a complete, valid configuration under
        /// SOFTWARE\&lt;prefix&gt;MelvitiaLoggers\DataLinkSvc. The prefix is pasted in directly, so
        /// it must be empty or end in a backslash. The port and server parameters let the HTTP test
        /// pick free ports.
        /// </summary>
        private static void WriteConf(string prefix, string driverId, int port = 8123, string server = "dbhost")
        {
            // Every value is stored as a string. The reader has to parse it, so "8123" must come
            // back as DiagPort 8123.
            Registry.SetValue(Root + prefix + Svc + "HttpServer", "Port", port.ToString());
            string dl = Root + prefix + Svc + "DataLinkCommConf";
            Registry.SetValue(dl, "DeviceServerPort", "10100");
            Registry.SetValue(dl, "ProgramServerMaxStartAttempts", "4");
            Registry.SetValue(dl, "ProgramServerPortRangeFrom", "52000");
            Registry.SetValue(dl, "ProgramServerPortRangeTo", "52100");
            Registry.SetValue(dl, "ClientConnectionHealthCheckDelayInMs", "1500");
            Registry.SetValue(dl, "DataFilesRootDir", "/tmp/datalink");
            string db = Root + prefix + Svc + "DbConnPars";
            Registry.SetValue(db, "DriverID", driverId);
            Registry.SetValue(db, "Server", server);
            Registry.SetValue(db, "Database", "Loggers");
            Registry.SetValue(db, "OSAuthent", "No");
            Registry.SetValue(db, "User_Name", "sa");
            // "pw" obfuscated: each byte XOR (170 + 16)
            Registry.SetValue(db, "Password", new string(new[] { (char)('p' ^ 186), (char)('w' ^ 186) }));
            foreach (string key in new[] { "HttpServer", "DataLinkCommConf", "DbConnPars" })
                Registry.LocalMachine.OpenSubKey(@"SOFTWARE\" + prefix + Svc + key).Flush(); // Mono writes the files lazily
        }

        public void Dispose()
        {
            // Passing false makes a missing tree no error, so Dispose works whichever prefix the
            // test wrote to.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\MelvitiaLoggers", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Wow6432Node\MelvitiaLoggers", false);
        }

        /// <summary>
        /// The configuration must be found both in the plain key and under Wow6432Node.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData(@"Wow6432Node\")]
        public void Configuration_is_read_from_the_registry(string prefix)
        {
            WriteConf(prefix, "MSSQL");

            DataLinkConfig.Instance.ReadConfFromRegistry();

            var conf = DataLinkConfig.Instance;
            Assert.Equal(8123, conf.DiagPort);
            Assert.Equal(10100, conf.DeviceServerPort);
            Assert.Equal(52100, conf.ProgramServerPortRangeTo);
            Assert.Equal("/tmp/datalink", conf.DataFilesRootDir);
            Assert.Equal("dbhost", conf.ConnPars.Server);
            Assert.False(conf.ConnPars.OSAuth);
            // The reader must undo the per-character XOR applied in WriteConf.
            Assert.Equal("pw", conf.ConnPars.Password);
        }

        [Fact]
        public void Another_driver_or_a_missing_value_is_refused()
        {
            WriteConf("", "ORACLE");
            // The reader gathers its errors into an AggregateException inside the thrown
            // Exception. The driver error is searched for among them.
            var ex = Assert.Throws<Exception>(() => DataLinkConfig.Instance.ReadConfFromRegistry());
            Assert.StartsWith("Can not get DataLink Service configuration", ex.Message);
            Assert.Contains(((AggregateException)ex.InnerException).InnerExceptions, error => error.Message == "DataLink suppports MSSQL only.");

            WriteConf("", "MSSQL");
            // Starts from a valid MSSQL configuration and removes only Server, so this failure
            // comes from the missing value alone.
            Registry.LocalMachine.OpenSubKey(@"SOFTWARE\MelvitiaLoggers\DataLinkSvc\DbConnPars", true).DeleteValue("Server");
            ex = Assert.Throws<Exception>(() => DataLinkConfig.Instance.ReadConfFromRegistry());
            Assert.StartsWith("Can not get DataLink Service configuration", ex.Message);
        }

        /// <summary>
        /// Port 0 lets the OS choose an unused port, which is then released. Another process could
        /// take it before the caller binds it.
        /// </summary>
        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void Start_up_example_serves_the_diagnostic_page_over_http()
        {
            int port = FreePort();
            // The database points at a freshly freed port with nothing listening on it, which the
            // page must report as "Server is unreachable."
            WriteConf("", "MSSQL", port, "127.0.0.1," + FreePort());
            var psi = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataLinkExample.exe"))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            // A new folder on each run keeps the example's event log apart from other runs.
            psi.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // Taken one second early so that a start time shown without fractions of a second
            // still falls within the range.
            DateTime started = DateTime.Now.AddSeconds(-1);

            using (Process example = Process.Start(psi))
            {
                try
                {
                    // The first stdout line announces the URL. Reading it waits until the example
                    // has printed it, before the page is fetched.
                    Assert.Equal("Diagnostic page at http://127.0.0.1:" + port + "/", example.StandardOutput.ReadLine());
                    string page = new WebClient().DownloadString("http://127.0.0.1:" + port + "/");

                    Assert.Contains("<title>DatLink - Diagnostic</title>", page);
                    Assert.Contains("Supported database versions:</span> <span class=\"val\">12.0, 13.0, 14.0", page);
                    Assert.Contains("Server is unreachable.", page);
                    // Passes either when an interface is listed on DeviceServerPort 10100 or when
                    // no enabled interface exists.
                    Assert.Matches(@"<li class=""passed"">[\d.]+:10100</li>|No enabled network interface found", page);
                    var startAt = Regex.Match(page, "Last service start at:</span> <span class=\"val\">(.*?)</span>");
                    Assert.InRange(DateTime.Parse(startAt.Groups[1].Value), started, DateTime.Now);
                }
                finally
                {
                    // Killed in finally so that a failed assertion does not leave the example
                    // running on the port.
                    example.Kill();
                }
            }

            // A handler that throws must produce HTTP 500 for the client.
            string failingUrl = "http://127.0.0.1:" + FreePort() + "/";
            var failing = new WebServer(request => throw new InvalidOperationException(), failingUrl);
            failing.Run();
            var failed = Assert.Throws<WebException>(() => new WebClient().DownloadString(failingUrl));
            Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)failed.Response).StatusCode);
            failing.Stop();
        }
    }

    public class DataLinkServiceTests
    {
        [Fact]
        public void Event_log_and_its_sources_are_created_and_deleted()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // Points Mono's event log at an empty temp folder, so creating and deleting the log
            // touches no other test.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + folder);

            DatalinkEventLogHelper.CreateEventLogAndSources();

            Assert.True(EventLog.Exists(Consts.LOG));
            Assert.Equal(Consts.LOG, EventLog.LogNameFromSourceName(Consts.DATALINK_SRC, "."));
            Assert.Equal(Consts.LOG, EventLog.LogNameFromSourceName(Consts.DATALINK_COMMUNICATION_SRC, "."));
            Assert.Equal(Consts.LOG, EventLog.LogNameFromSourceName(Consts.DATALINK_BUSINESS_SRC, "."));

            DatalinkEventLogHelper.DeleteEventLog();

            Assert.False(EventLog.Exists(Consts.LOG));
        }

        /// <summary>
        /// Records every letter it dequeues, under a lock, because the test thread reads Consumed
        /// while this thread writes to it.
        /// </summary>
        private class RecordingConsumer : ConsumerThread
        {
            public readonly List<Letter> Consumed = new List<Letter>();

            protected override void ThreadBody()
            {
                // WaitAny returns the lowest signalled index, so a stop request (index 0) wins
                // over queued letters, and these are then left undrained.
                while (WaitHandleIndexStop() != 0)
                {
                    // Drains the whole queue on each wake-up, since a single signal may stand for
                    // several letters.
                    while (consumerQueue.TryDequeue(out Letter letter))
                        lock (Consumed)
                            Consumed.Add(letter);
                }
            }

            private int WaitHandleIndexStop()
            {
                return System.Threading.WaitHandle.WaitAny(new System.Threading.WaitHandle[] { StopRequested, consumerQueueWaitHandle });
            }
        }

        [Fact]
        public void Consumer_thread_gets_the_letters_in_order_until_stopped()
        {
            using (var consumer = new RecordingConsumer())
            {
                consumer.Start();
                var letters = new Letter[] { new DeviceConnectedLetter(), new BusinessEndedLetter(), new Letter() };
                foreach (var letter in letters)
                    consumer.ConsumeLetter(letter);

                // Waits up to 5 s for all three letters before stopping, because the loop exits on
                // stop without draining the queue.
                var deadline = DateTime.Now.AddSeconds(5);
                while (consumer.Consumed.Count < 3 && DateTime.Now < deadline)
                    System.Threading.Thread.Sleep(10);
                consumer.Stop();

                // Compared element by element, so the letters must arrive in the order they were
                // sent.
                Assert.Equal(letters, consumer.Consumed);
            }
        }
    }
}
