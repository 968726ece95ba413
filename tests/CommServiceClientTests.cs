using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Melvitia.CommService.Common;
using Melvitia.CommService.Common.Helpers;
using Melvitia.CommService.Common.OperationThreads.Multilogger;
using Melvitia.CommunicationLibrary.DeviceIdentification;
using Melvitia.Exceptions.Operation;
using Melvitia.Stubs.CommService;
using Melvitia.Types;
using Xunit;

namespace Melvitia.Tests
{
    /// <summary>
    /// Hosts the CommService stand-in at the address of the tests' App.config.
    /// </summary>
    public sealed class StandInHost : IDisposable
    {
        public const string Address = "http://127.0.0.1:18732/CommService";
        private readonly ServiceHost host;

        public StandInHost()
        {
            host = new ServiceHost(new CommServiceStandIn(new[]
            {
                new DeviceIdent { DevType = DevType.Multilogger, SerialNumber = 12345678 },
                new DeviceIdent { DevType = DevType.Multilogger, SerialNumber = 20240001 }
            }));
            host.AddServiceEndpoint(typeof(ICommServiceWcf), new BasicHttpBinding(), Address);
            host.Open();
        }

        public void Dispose()
        {
            host.Close();
        }
    }

    public class CommServiceClientTests : IClassFixture<StandInHost>
    {
        private static OpResponseData Run(CommServiceClient client, DeviceIdent device, OpType opType, OpRequestData request)
        {
            uint ticket = client.StartOp(device, opType, request, 10);
            Assert.True(client.IsOpDone(ticket, out double progress));
            Assert.Equal(100, progress);
            return client.GetOpResult(ticket);
        }

        [Fact]
        public void Client_lists_devices_pings_them_and_reads_their_clock()
        {
            var client = new CommServiceClient();
            var devices = client.GetUSBDevices();
            Assert.Equal(new[] { 12345678, 20240001 }, devices.Select(d => d.SerialNumber));

            var ping = (IPingResponseData)Run(client, devices[1], OpType.Ping, OpRequestDataFactory.GetOpRequestData(DevType.Multilogger));
            Assert.Equal(20240001, ping.SerialNumber);
            Assert.Equal("Multilogger 20240001", ping.DeviceDescription);

            var rtc = (MultiloggerReadFromRtcResponseData)Run(client, devices[0], OpType.ReadFromRTC, new MultiloggerRequestData());
            Assert.True(rtc.ValidDtDevice);
            Assert.InRange(rtc.DtDevice, DateTime.Now.AddSeconds(-10), DateTime.Now.AddSeconds(1));
            client.Close();
        }

        [Fact]
        public void Failed_verification_and_unknown_ticket_reach_the_client_as_faults()
        {
            var client = new CommServiceClient();
            var device = client.GetUSBDevices()[0];

            var fault = Assert.Throws<FaultException<OperationExcDetail>>(
                () => client.StartOp(device, OpType.ReadEEPROMDigiSond, new MultiloggerReadEEPROMDigiSondRequestData(4), 10));
            Assert.Contains("InputIndex", fault.Detail.Message);

            Assert.Throws<FaultException<OperationExcDetail>>(() => client.GetOpResult(99999));
            client.Abort();
        }

        private class CommServiceProxy : ServiceProxyBase<ICommServiceWcf>
        {
            protected override void ParameterLessCtorInit()
            {
                binding = new BasicHttpBinding();
                serviceEndpointUri = StandInHost.Address;
            }

            public string GetOpTableDebugString()
            {
                return Channel.GetOpTableDebugString();
            }

            /// <summary>
            /// Faults the channel in use, as a failed call on a session does.
            /// </summary>
            public void FaultChannel()
            {
                var realProxy = RemotingServices.GetRealProxy(Channel);
                var channelObject = realProxy.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Select(field => field.GetValue(realProxy)).OfType<CommunicationObject>().Single();
                typeof(CommunicationObject).GetMethod("Fault", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(channelObject, null);
            }
        }

        private class UnconfiguredProxy : ServiceProxyBase<ICommServiceWcf>
        {
        }

        [Fact]
        public void Service_proxy_reaches_the_service_through_its_channel()
        {
            using (var proxy = new CommServiceProxy())
            {
                var client = new CommServiceClient();
                uint ticket = client.StartOp(client.GetUSBDevices()[0], OpType.Ping, new MultiloggerRequestData(), 10);

                Assert.Contains(ticket + ": done, MultiloggerPingResponseData", proxy.GetOpTableDebugString());
                client.CancelOp(ticket);
                proxy.FaultChannel();
                Assert.DoesNotContain(ticket + ":", proxy.GetOpTableDebugString());
                client.Close();
            }
            var ex = Assert.Throws<ArgumentNullException>(() => new UnconfiguredProxy());
            Assert.Equal("binding", ex.ParamName);
        }

        [Fact]
        public void Every_request_and_response_type_round_trips_as_its_base_type()
        {
            var types = typeof(OpRequestData).Assembly.GetTypes().Where(t => !t.IsAbstract);
            foreach (var baseType in new[] { typeof(OpRequestData), typeof(OpResponseData) })
            {
                var serializer = new DataContractSerializer(baseType);
                foreach (var type in types.Where(baseType.IsAssignableFrom))
                {
                    var stream = new MemoryStream();
                    serializer.WriteObject(stream, FormatterServices.GetUninitializedObject(type));
                    stream.Position = 0;
                    Assert.IsType(type, serializer.ReadObject(stream));
                }
            }
        }
    }
}
