/*
 * Abstract sink that a connection tells about bytes sent, bytes received and its closing.
 */
namespace PlayerIOClient.Internal
{
    internal abstract class BandwidthCounter
    {
        public abstract void SentBytes(int bytes);
        public abstract void ReceivedBytes(int bytes);

        public abstract void Closed();
    }
}
