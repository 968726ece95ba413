/*
 * Connects to the CommService, prints its time and serial ports, then for each USB device runs a
 * Ping and a ReadFromRTC operation one after the other and prints their results. RunOp starts an
 * operation, polls until it is done and fetches the result by the returned ticket, so each call
 * blocks until its operation finishes.
 */
using System;
using System.Threading;
using Melvitia.CommService.Common;
using Melvitia.CommService.Common.Helpers;
using Melvitia.CommService.Common.OperationThreads.Multilogger;
using Melvitia.CommunicationLibrary.DeviceIdentification;

namespace Melvitia.Examples
{
    /// <summary>
    /// Lists the CommService's devices, pings each and reads its clock.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var client = new CommServiceClient();
            Console.WriteLine("CommService time: " + client.Now());
            Console.WriteLine("Serial ports: " + string.Join(", ", client.GetSerialPort()));

            foreach (DeviceIdent device in client.GetUSBDevices())
            {
                Console.WriteLine("USB device: " + device.DevType + " " + device.SerialNumber);

                var ping = (IPingResponseData)RunOp(client, device, OpType.Ping);
                Console.WriteLine("  serial number: " + ping.SerialNumber + ", description: " + ping.DeviceDescription);

                var rtc = (MultiloggerReadFromRtcResponseData)RunOp(client, device, OpType.ReadFromRTC);
                Console.WriteLine("  device time: " + rtc.DtDevice);
            }

            Console.Write(client.GetOpTableDebugString());
            client.Close();
        }

        private static OpResponseData RunOp(CommServiceClient client, DeviceIdent device, OpType opType)
        {
            // The ticket identifies this operation in the later IsOpDone and GetOpResult calls.
            uint ticket = client.StartOp(device, opType, OpRequestDataFactory.GetOpRequestData(device.DevType), 30);
            // Polls every 100 ms until the service reports the operation done.
            while (!client.IsOpDone(ticket, out double progressPercent))
                Thread.Sleep(100);
            return client.GetOpResult(ticket);
        }
    }
}
