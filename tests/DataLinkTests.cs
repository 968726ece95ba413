using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Melvitia.DataLinkCommon;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Melvitia.Tests
{
    public class DataLinkConfigTests : IDisposable
    {
        private const string Root = @"HKEY_LOCAL_MACHINE\SOFTWARE\";
        private const string Svc = @"MelvitiaLoggers\DataLinkSvc\";

        private static void WriteConf(string prefix, string driverId)
        {
            Registry.SetValue(Root + prefix + Svc + "HttpServer", "Port", "8123");
            string dl = Root + prefix + Svc + "DataLinkCommConf";
            Registry.SetValue(dl, "DeviceServerPort", "10100");
            Registry.SetValue(dl, "ProgramServerMaxStartAttempts", "4");
            Registry.SetValue(dl, "ProgramServerPortRangeFrom", "52000");
            Registry.SetValue(dl, "ProgramServerPortRangeTo", "52100");
            Registry.SetValue(dl, "ClientConnectionHealthCheckDelayInMs", "1500");
            Registry.SetValue(dl, "DataFilesRootDir", "/tmp/datalink");
            string db = Root + prefix + Svc + "DbConnPars";
            Registry.SetValue(db, "DriverID", driverId);
            Registry.SetValue(db, "Server", "dbhost");
            Registry.SetValue(db, "Database", "Loggers");
            Registry.SetValue(db, "OSAuthent", "No");
            Registry.SetValue(db, "User_Name", "sa");
            // "pw" obfuscated: each byte XOR (170 + 16)
            Registry.SetValue(db, "Password", new string(new[] { (char)('p' ^ 186), (char)('w' ^ 186) }));
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\MelvitiaLoggers", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Wow6432Node", false);
        }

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
            Assert.Equal("pw", conf.ConnPars.Password);
        }

        [Fact]
        public void Another_driver_or_a_missing_value_is_refused()
        {
            WriteConf("", "ORACLE");
            var ex = Assert.Throws<Exception>(() => DataLinkConfig.Instance.ReadConfFromRegistry());
            Assert.StartsWith("Can not get DataLink Service configuration", ex.Message);

            WriteConf("", "MSSQL");
            Registry.LocalMachine.OpenSubKey(@"SOFTWARE\MelvitiaLoggers\DataLinkSvc\DbConnPars", true).DeleteValue("Server");
            ex = Assert.Throws<Exception>(() => DataLinkConfig.Instance.ReadConfFromRegistry());
            Assert.StartsWith("Can not get DataLink Service configuration", ex.Message);
        }
    }

    public class DataLinkServiceTests
    {
        [Fact]
        public void Event_log_and_its_sources_are_created_and_deleted()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + folder);

            DatalinkEventLogHelper.CreateEventLogAndSources();

            Assert.True(EventLog.Exists(Consts.LOG));
            Assert.Equal(Consts.LOG, EventLog.LogNameFromSourceName(Consts.DATALINK_SRC, "."));
            Assert.Equal(Consts.LOG, EventLog.LogNameFromSourceName(Consts.DATALINK_COMMUNICATION_SRC, "."));
            Assert.Equal(Consts.LOG, EventLog.LogNameFromSourceName(Consts.DATALINK_BUSINESS_SRC, "."));

            DatalinkEventLogHelper.DeleteEventLog();

            Assert.False(EventLog.Exists(Consts.LOG));
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void Diagnostic_page_is_served_over_http()
        {
            DataLinkConfig.Instance.ConnPars.Server = "127.0.0.1," + FreePort();
            Statistics.SetStartDt();
            string url = "http://127.0.0.1:" + FreePort() + "/";
            var server = new WebServer(req => Diag.GetDiag(), url);
            server.Run();
            try
            {
                string page = new WebClient().DownloadString(url);

                Assert.Contains("<title>DatLink - Diagnostic</title>", page);
                Assert.Contains("12.0, 13.0, 14.0", page);
                Assert.Contains(Statistics.StartDt.ToString(), page);
                Assert.Contains("Server is unreachable.", page);
            }
            finally
            {
                server.Stop();
            }
        }

        private class RecordingConsumer : ConsumerThread
        {
            public readonly List<Letter> Consumed = new List<Letter>();

            protected override void ThreadBody()
            {
                while (WaitHandleIndexStop() != 0)
                {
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

                var deadline = DateTime.Now.AddSeconds(5);
                while (consumer.Consumed.Count < 3 && DateTime.Now < deadline)
                    System.Threading.Thread.Sleep(10);
                consumer.Stop();

                Assert.Equal(letters, consumer.Consumed);
            }
        }
    }
}
