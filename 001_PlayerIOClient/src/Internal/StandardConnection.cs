/*
 * Adds the callback for decoded messages, plus a wrapper that catches anything GotMessage throws
 * and hands it to LogWarn instead of letting it escape.
 */
using System;
using System.Net.Sockets;

namespace PlayerIOClient.Internal
{
    internal abstract class identifier564 : SocketConnection
    {
        public abstract void GotMessage(Message message);
        internal void SafeFireGotMessage(Message message)
        {
            try
            {
                this.GotMessage(message);
            }
            catch (Exception e)
            {
                this.LogWarn("Unhandled exception in GotMessage()", e);
            }
        }
    }
}
