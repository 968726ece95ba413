/*
 * A Letter subclass that carries one program server IPEndPoint between threads.
 */
using System.Net;

namespace Melvitia.DataLinkCommon
{
    public class BusinessEndedLetter : Letter
    {
        public IPEndPoint ProgramServerEndpoint { get; set; }
    }
}
