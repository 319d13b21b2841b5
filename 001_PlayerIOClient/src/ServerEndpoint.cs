/*
 * Immutable address-and-port pair that a Connection is opened against.
 */
namespace PlayerIOClient
{
    public sealed class ServerEndpoint
    {
        public ServerEndpoint(string address, int port)
        {
            Address = address;
            Port = port;
        }
        

        public string Address { get; private set; }
        public int Port { get; private set; }
    }
}
