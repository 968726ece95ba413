// Stand-in for the CommService, the Windows service that drives the real devices over USB, serial
// and Ethernet. It is not rebuilt here: this plain replacement knows Multilogger devices by serial
// number, answers Ping and ReadFromRTC with frames it builds itself, decoded by the project's own
// response classes, and keeps the ops in a ticket table as the contract describes.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.ServiceModel;
using System.Text;
using Melvitia.CommService.Common;
using Melvitia.CommService.Common.OperationThreads.Multilogger;
using Melvitia.CommunicationLibrary.DeviceIdentification;
using Melvitia.Exceptions.Common;
using Melvitia.Exceptions.Operation;

namespace Melvitia.Stubs.CommService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class CommServiceStandIn : ICommServiceWcf
    {
        private readonly List<DeviceIdent> devices;
        private readonly Dictionary<uint, OpResponseData> opTable = new Dictionary<uint, OpResponseData>();
        private readonly object sync = new object();
        private uint nextTicket = 100;

        public CommServiceStandIn(IEnumerable<DeviceIdent> devices)
        {
            this.devices = devices.ToList();
        }

        public string[] GetSerialPort()
        {
            return SerialPort.GetPortNames();
        }

        public List<DeviceIdent> GetUSBDevices()
        {
            return devices;
        }

        public uint StartOp(DeviceIdent dev, OpType opType, OpRequestData requestData, uint clientTimeoutSec)
        {
            OpResponseData response = RunOp(dev, opType, requestData);
            lock (sync)
            {
                uint ticket = nextTicket++;
                opTable[ticket] = response;
                return ticket;
            }
        }

        public bool StartOpForMultiClientOps(DeviceIdent dev, OpType opType, OpRequestData requestData, uint clientTimeoutSec, out uint ticket, out OpResponseData opResponseData)
        {
            opResponseData = RunOp(dev, opType, requestData);
            lock (sync)
                ticket = nextTicket++;
            return true;
        }

        public bool IsOpDone(uint ticket, out double progressPercent)
        {
            progressPercent = 100;
            return true;
        }

        public OpResponseData GetOpResult(uint ticket)
        {
            lock (sync)
            {
                if (!opTable.TryGetValue(ticket, out OpResponseData response))
                    throw OpFault("Unknown ticket " + ticket + ".");
                opTable.Remove(ticket);
                return response;
            }
        }

        public void CancelOp(uint ticket)
        {
            lock (sync)
                opTable.Remove(ticket);
        }

        public DateTime Now()
        {
            return DateTime.Now;
        }

        public string GetOpTableDebugString()
        {
            lock (sync)
                return string.Concat(opTable.Select(op => op.Key + ": done, " + op.Value.GetType().Name + Environment.NewLine));
        }

        private OpResponseData RunOp(DeviceIdent dev, OpType opType, OpRequestData requestData)
        {
            DeviceIdent device = devices.FirstOrDefault(d => dev != null && d.DevType == dev.DevType && d.SerialNumber == dev.SerialNumber);
            if (device == null)
                throw new FaultException<CommServiceFaultDetail>(new CommServiceFaultDetail("Unknown device."), "Unknown device.");
            try
            {
                requestData.Verify();
            }
            catch (Exception ex)
            {
                throw OpFault(ex.Message);
            }

            switch (opType)
            {
                case OpType.Ping:
                    return new MultiloggerPingResponseData(PingFrame(device.SerialNumber));
                case OpType.ReadFromRTC:
                    return new MultiloggerReadFromRtcResponseData(RtcFrame(Now()));
                default:
                    throw OpFault("The CommService stand-in does not do " + opType + ".");
            }
        }

        private static FaultException<OperationExcDetail> OpFault(string message)
        {
            return new FaultException<OperationExcDetail>(new OperationExcDetail(message), message);
        }

        private static byte Bcd(int value)
        {
            return (byte)(((value / 10) << 4) | (value % 10));
        }

        /// <summary>
        /// Multilogger ping reply: serial number in BCD at 2, description at 6, firmware at 48, NConf at 52.
        /// </summary>
        private static byte[] PingFrame(int serialNumber)
        {
            var frame = new byte[56];
            for (int i = 0; i < 4; i++)
                frame[2 + i] = Bcd(serialNumber / (int)Math.Pow(100, 3 - i) % 100);
            Encoding.Default.GetBytes("Multilogger " + serialNumber).CopyTo(frame, 6);
            new byte[] { 0x12, 3, 0, 1 }.CopyTo(frame, 48);
            frame[52] = 1;
            return frame;
        }

        /// <summary>
        /// Multilogger RTC reply: BCD seconds, minutes, hours, day at 2..5, month at 7, year at 8.
        /// </summary>
        private static byte[] RtcFrame(DateTime time)
        {
            var frame = new byte[16];
            frame[2] = Bcd(time.Second);
            frame[3] = Bcd(time.Minute);
            frame[4] = Bcd(time.Hour);
            frame[5] = Bcd(time.Day);
            frame[7] = Bcd(time.Month);
            frame[8] = Bcd(time.Year % 100);
            return frame;
        }
    }
}
