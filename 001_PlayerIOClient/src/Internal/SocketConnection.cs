/*
 * Drives one socket with an asynchronous receive loop and chunked asynchronous sends, and leaves
 * decoding to subclasses through ReceivedBytes. Setup must run first: it stores the socket and
 * pools, feeds any bytes read earlier, and starts the startNextReceive/receiveCallback loop. That
 * loop repeats until a read fails, returns zero bytes or finds the connection marked disconnected.
 * Send failures, Disconnect and UnattachFromSocket only record an error and clear isConnected. The
 * loop then ends through receiveLoopEnded, the only place that raises Disconnected and returns the
 * receive buffer. Send buffers come from a pool and go back in sentCallback or on failure.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Threading;

namespace PlayerIOClient.Internal
{
    internal abstract class SocketConnection : MarshalByRefObject
    {
        protected bool IsDebugEnabled;

        /// <summary>
        /// Cleared by the first send error, Disconnect, UnattachFromSocket or the end of the
        /// receive loop. Once it is false, sends are dropped and the next receive step ends the
        /// loop.
        /// </summary>
        private bool isConnected;
        /// <summary>
        /// Recorded on the send side and reported by the receive loop through Disconnected, since
        /// only that loop ends the connection.
        /// </summary>
        private SocketError? sendSocketError = null;
        private string sendSocketErrorMessage;
        /// <summary>
        /// Set when the socket has been closed or handed off, so that receiveLoopEnded does not
        /// shut it down again.
        /// </summary>
        private bool socketIsClosed;
        private Socket socket;
        private EndPoint remoteEndPoint;
        private AsyncCallback onReceiveCallback;
        public AsyncCallback onSentCallback;
        private byte[] receiveBuffer;
        private BufferPool sendBufferPool;
        private BufferPool receiveBufferPool;
        /// <summary>
        /// Counts sends handed to the socket and not yet completed. Checking out a buffer raises
        /// it, sentCallback lowers it, and reaching MaxOutstandingPackets drops the connection.
        /// </summary>
        private int currentOutstandingPackets = 0;
        private int MaxOutstandingPackets = 200;
        private BandwidthCounter _bandwidth;
        
        public abstract void ReceivedBytes(byte[] buffer, int start, int count);
        public abstract void Disconnected(System.Net.Sockets.SocketError error, String message);
        /// <summary>
        /// Goes through the send error path: the socket is closed now, and the receive loop later
        /// raises Disconnected with SocketError.Disconnecting.
        /// </summary>
        public void Disconnect() { handleSendError(SocketError.Disconnecting,null); }

        protected void LogDebug(string message) { }
        protected void LogDebug(string message,Exception e) { }
        protected void LogWarn(string message,Exception e) { }

        public EndPoint EndPoint { get { return this.remoteEndPoint; } }
        public bool IsConnected { get { return isConnected; } }

        /// <summary>
        /// Static, so it is shared by all connections and caps how many errors saveError queues for
        /// logging.
        /// </summary>
        private static int errorCounter = 0;

        /// <summary>
        /// Logging runs on a thread-pool thread rather than on the receive path, and anything it
        /// throws is swallowed. Once the counter has passed three, further errors are dropped.
        /// </summary>
        private void saveError(string message, Exception e)
        {
            if (errorCounter++ < 3) System.Threading.ThreadPool.QueueUserWorkItem(delegate(object _) {
                try
                {
                    this.LogWarn(message,e);
                }
                catch { }
            });
        }

        private static readonly string unattachedFromSocketMessage = String.Intern("Unattached From Socket");

        /// <summary>
        /// Pairs a pooled byte array with its length. SendBytes copies into the array from Start,
        /// and sentCallback gets the container back as the async state so it can return the array.
        /// </summary>
        public class BufferContainer
        {
            public readonly byte[] Buffer;
            public readonly int Length;
            public int Start;

            public BufferContainer(byte[] buffer)
            {
                this.Buffer = buffer;
                this.Length = buffer.Length;
            }
        }

        public void Setup(BufferPool sendBufferPool, BufferPool receiveBufferPool, Socket socket, EndPoint remoteEndPoint)
        {
            this.Setup(sendBufferPool, receiveBufferPool, socket, remoteEndPoint, null, 0, 0);
        }
        /// <summary>
        /// initialBytes holds data already read from the socket before this object took it over. It
        /// goes to ReceivedBytes before the first receive starts, so it is handled ahead of
        /// anything read later. A throw there is only passed to saveError, and the connection still
        /// starts.
        /// </summary>
        public void Setup(BufferPool sendBufferPool, BufferPool receiveBufferPool, Socket socket, EndPoint remoteEndPoint, Byte[] initialBytes, int initalBytesStart, int initialBytesCount)
        {
            this.socket = socket;
            this.remoteEndPoint = remoteEndPoint;
            this.onReceiveCallback = new AsyncCallback(this.receiveCallback);
            this.onSentCallback = new AsyncCallback(this.sentCallback);
            this.sendBufferPool = sendBufferPool;
            this.receiveBufferPool = receiveBufferPool;
            this.isConnected = true;
            // The same buffer is reused for every read. It goes back to the pool only when the
            // receive loop ends.
            this.receiveBuffer = receiveBufferPool.CheckoutBuffer();
            SocketKeepAlive.SetKeepAlive(socket);
            // Turns off Nagle batching so that small messages go out at once.
            socket.NoDelay = true;

            if (IsDebugEnabled)
                this.LogDebug("Connection setup from " + remoteEndPoint);

            if (initialBytes != null)
            {
                try
                {
                    this.ReceivedBytes(initialBytes, initalBytesStart, initialBytesCount);
                }
                catch (Exception e)
                {
                    this.saveError
                    (
                        "Initial SocketConnection.ReceivedBytes ERROR: " + e.Message + ", Appdomain@ " + System.AppDomain.CurrentDomain.FriendlyName,
                        e
                    );

                }
            }
            this.startNextReceive();
        }

        /// <summary>
        /// A recorded send error is reported before another read is issued, so Disconnected carries
        /// the send-side cause.
        /// </summary>
        private void startNextReceive()
        {
            if (this.isConnected)
            {
                if (this.sendSocketError.HasValue)
                {
                    this.receiveLoopEnded(this.sendSocketError.Value, this.sendSocketErrorMessage);
                    return;
                }
                try
                {
                    var error = SocketError.NotConnected;

#pragma warning disable 618
                    this.socket.BeginReceive(this.receiveBuffer, 0, this.receiveBuffer.Length, SocketFlags.None, out error, this.onReceiveCallback, null);
#pragma warning restore 618

                    // This catches failures that BeginReceive reports at once. Later failures
                    // arrive in receiveCallback.
                    if (error != SocketError.Success)
                    {
                        this.receiveLoopEnded(error, null);
                    }
                }
                catch
                {
                    this.receiveLoopEnded(SocketError.Fault, null);
                }
            }
            else
            {
                this.receiveLoopEnded(SocketError.NotConnected, null);
            }
        }

        /// <summary>
        /// A read of zero bytes means the peer closed its side. That, an error, or a connection
        /// already marked disconnected ends the loop; in the last case bytesRead stays 0 and the
        /// error stays NotConnected.
        /// </summary>
        private void receiveCallback(IAsyncResult ar)
        {
            SocketError error = SocketError.NotConnected;
            int bytesRead = 0;

            if (this.isConnected)
            {
                try
                {
                    bytesRead = this.socket.EndReceive(ar, out error);
                }
                catch
                {
                    bytesRead = 0;
                    error = SocketError.Fault;
                }
            }
            if (bytesRead == 0 || error != SocketError.Success)
            {
                this.receiveLoopEnded(error, null);
                return;
            }

            this.Bandwidth.ReceivedBytes(bytesRead);
            
            // ReceivedBytes always gets the shared buffer from offset 0, and the next read
            // overwrites it. It must therefore use or copy the bytes before returning. An
            // exception is logged and the loop goes on.
            try
            {
                this.ReceivedBytes(receiveBuffer, 0, bytesRead);
            }
            catch (Exception e)
            {
                this.saveError
                (
                    "SocketConnection.ReceivedBytes ERROR: " + e.Message + ", Appdomain: " + System.AppDomain.CurrentDomain.FriendlyName,
                    e
                );
            }

            this.startNextReceive();
        }

        /// <summary>
        /// Closes the socket unless it was already closed or handed off, then tells the bandwidth
        /// counter and the subclass, and returns the receive buffer. Exceptions from closing and
        /// from Disconnected are swallowed, so the buffer is still returned.
        /// </summary>
        private void receiveLoopEnded(SocketError errorCode, string message)
        {
            this.isConnected = false;

            if (!this.socketIsClosed)
            {
                try
                {
                    this.socket.Shutdown(SocketShutdown.Both);
                    this.socket.Close();
                }
                catch { }
            }

            Bandwidth.Closed();
            
            try
            {
                this.Disconnected(errorCode, message);
            }
            catch { }

            if (IsDebugEnabled)
                this.LogDebug("Connection from " + remoteEndPoint + " was closed.");

            this.receiveBufferPool.ReturnBuffer(this.receiveBuffer);
            this.receiveBuffer = null;
            this.receiveBufferPool = null;
        }

        /// <summary>
        /// Interlocked.Increment returns the new count and the test is &gt;=, so the checkout that
        /// would make 200 outstanding is refused. The connection is then dropped with IOPending.
        /// </summary>
        private BufferContainer GetSendBuffer()
        {
            if (Interlocked.Increment(ref currentOutstandingPackets) >= MaxOutstandingPackets)
            {
                if (IsDebugEnabled)
                    this.LogDebug("Connection was dropped because there were too many outstanding packets");

                this.handleSendError(SocketError.IOPending, "too many outstanding packets");
                return null;
            }

            return new BufferContainer(this.sendBufferPool.CheckoutBuffer());
        }

        public void SendBytes(byte[] bytes)
        {
            this.SendBytes(bytes, 0, bytes.Length);
        }
        /// <summary>
        /// Splits data into pool-sized chunks, each sent by its own BeginSend. With 8192-byte pool
        /// buffers, 20000 bytes would go out as 8192, 8192 and 3616. If a buffer is refused, the
        /// remaining bytes are dropped and the connection is already closing.
        /// </summary>
        public void SendBytes(byte[] bytes, int start, int count)
        {
            while (count > 0)
            {
                var buffer = this.GetSendBuffer();
                if (buffer == null)
                {
                    break;
                }

                int bytesToCopy = Math.Min(buffer.Length - buffer.Start, count);

                Array.Copy(bytes, start, buffer.Buffer, buffer.Start, bytesToCopy);
                this.Send(buffer, bytesToCopy);

                start += bytesToCopy;
                count -= bytesToCopy;

                if (count > 0 && this.IsDebugEnabled)
                    this.LogDebug("Splitting message over multiple sends");
            }
        }

        /// <summary>
        /// Bytes are counted as sent before BeginSend is attempted. The buffer is returned here on
        /// an immediately reported failure or when the connection is already down; otherwise
        /// sentCallback returns it.
        /// </summary>
        public void Send(BufferContainer buffer, int count)
        {
            if (this.isConnected)
            {
                Bandwidth.SentBytes(count);

                SocketError error = SocketError.Fault;

                try
                {
#pragma warning disable 618
                    this.socket.BeginSend(buffer.Buffer, 0, count, SocketFlags.None, out error, this.onSentCallback, buffer);
#pragma warning restore 618

                    if (error != SocketError.Success)
                    {
                        this.sendBufferPool.ReturnBuffer(buffer.Buffer);
                        this.handleSendError(error,null);
                    }
                }
                catch (Exception e)
                {
                    this.handleSendError(error, e.Message);
                }
            }
            else
            {
                this.sendBufferPool.ReturnBuffer(buffer.Buffer);
            }
        }

        /// <summary>
        /// The buffer goes back to the pool first, whether or not the connection is still up, since
        /// the completed send no longer needs it.
        /// </summary>
        private void sentCallback(IAsyncResult ar)
        {
            Interlocked.Decrement(ref currentOutstandingPackets);
            var buffer = (BufferContainer)ar.AsyncState;
            this.sendBufferPool.ReturnBuffer(buffer.Buffer);

            if (this.isConnected)
            {
                try
                {
                    SocketError error;
                    this.socket.EndSend(ar, out error);

                    if (error != SocketError.Success)
                    {
                        this.handleSendError(error,null);
                    }
                }
                catch
                {
                    this.handleSendError(SocketError.Fault,null);
                }
            }
        }

        /// <summary>
        /// Only the first error is kept, because later calls find isConnected already cleared and
        /// do nothing. Closing the socket stops further sends and lets the pending receive
        /// complete, which ends the loop.
        /// </summary>
        private void handleSendError(SocketError error, String message)
        {
            if (this.isConnected)
            {
                this.isConnected = false;

                this.sendSocketError = error;
                this.sendSocketErrorMessage = message;

                if (!this.socketIsClosed)
                {
                    this.socketIsClosed = true;
                    try
                    {
                        this.socket.Shutdown(SocketShutdown.Both);
                        this.socket.Close();
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Detaches without closing the socket. socketIsClosed keeps receiveLoopEnded from shutting
        /// it down, and the loop reports SocketError.Fault with the interned message.
        /// </summary>
        protected void UnattachFromSocket()
        {
            if (this.isConnected)
            {
                this.isConnected = false;
                this.socketIsClosed = true;

                this.sendSocketError = SocketError.Fault;
                this.sendSocketErrorMessage = unattachedFromSocketMessage;
            }
        }

        /// <summary>
        /// Created on first use as a MetricsConnection over one-second spans, unless another
        /// counter was assigned first.
        /// </summary>
        public BandwidthCounter Bandwidth
        {
            get
            {
                return this._bandwidth ?? (this._bandwidth = new MetricsConnection(TimeSpan.FromSeconds(1)));
            }
            set { this._bandwidth = value; }
        }
        /// <summary>
        /// Returns null when Bandwidth holds a counter that is not a MetricsConnection.
        /// </summary>
        public MetricsConnection.Snapshot GetBandwidthSnapshot()
        {
            MetricsConnection data = this.Bandwidth as MetricsConnection;
            if (data == null)
                return null;
            else
                return data.GetSnapshot();

        }
    }
}
