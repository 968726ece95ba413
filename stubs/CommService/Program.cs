// Starts the CommService stand-in (see CommServiceStandIn.cs) at the address of its App.config.
using System;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Melvitia.CommunicationLibrary.DeviceIdentification;
using Melvitia.Types;

namespace Melvitia.Stubs.CommService
{
    public static class Program
    {
        /// <summary>
        /// Arguments: the devices, as Multilogger:&lt;serial number&gt;; one default device when none is named.
        /// </summary>
        public static void Main(string[] args)
        {
            var devices = (args.Length == 0 ? new[] { "Multilogger:12345678" } : args)
                .Select(arg => arg.Split(':'))
                .Select(parts => new DeviceIdent { DevType = (DevType)Enum.Parse(typeof(DevType), parts[0]), SerialNumber = int.Parse(parts[1]) })
                .ToList();

            using (var host = new ServiceHost(new CommServiceStandIn(devices)))
            {
                host.Open();
                foreach (var endpoint in host.Description.Endpoints)
                    Console.WriteLine("CommService stand-in listening at " + endpoint.Address);
                Console.WriteLine("Devices: " + string.Join(", ", devices.Select(d => d.DevType + ":" + d.SerialNumber)));
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
