/*
 * A Letter subclass that carries the program server, device and device server endpoints, plus free
 * text about tunnel endpoints.
 */
using System.Net;

namespace Melvitia.DataLinkCommon
{
    public class DeviceConnectedLetter : Letter
    {
        public IPEndPoint ProgramServerEndpoint { get; set; }
        public IPEndPoint DeviceEndpoint { get; set; }
        public IPEndPoint DeviceServerEndpoint { get; set; }
        public string TunnelEndpointsInfo { get; set; }
    }
}
