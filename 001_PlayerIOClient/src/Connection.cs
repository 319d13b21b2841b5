using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Net;
using PlayerIOClient.Internal;

namespace PlayerIOClient
{
    public class Connection
    {
		/// <summary>
		/// One pool is shared by every connection.
		/// </summary>
		static BufferPool bufferPool = new BufferPool (64 * 960, 2, 2);

		class MsgConnection : PlayerIOClient.Internal.SerializerConnection
		{
			private List<Message> queue = null;

			/// <summary>
			/// Messages arriving during the pause are buffered and, after ms milliseconds, replayed
			/// in order on a pool thread. If no message handler is attached by then, they are
			/// dropped.
			/// </summary>
			public void PauseExcecution (int ms)
			{
				List<Message> queue = this.queue = new List<Message> (10);

				System.Threading.ThreadPool.QueueUserWorkItem (delegate {
					System.Threading.Thread.Sleep (ms);
					lock (this) {
						if (Owner._onMessage != null) {
							foreach (Message m in queue) {
								Owner.fireMessage (m);
							}
						}
						this.queue = null;
					}
				});
			}

			public Connection Owner;

			public override void GotMessage (Message message)
			{
				if (queue != null) {
					lock (this) {
						// The queue is checked again under the lock because the replay may have
						// cleared it; the message is then re-dispatched directly.
						if (queue == null) {
							GotMessage (message);
						}
						else {
							queue.Add (message);
						}
					}
				}
				else {
					Owner.fireMessage (message);
				}
			}

			public override void Disconnected (SocketError error, string message)
			{
				// Connected is cleared before the disconnect event is queued, so handlers already
				// see it as false.
				Owner.Connected = false;
				Owner.fireDisconnected (message ?? "");
			}
		}


		private MsgConnection con;

		private System.Threading.ManualResetEvent finishedConnecting;

		private PlayerIOError connectError;

		public bool Connected { get; private set; }

		/// <summary>
		/// Called when a message is received
		/// </summary>
		public event MessageReceivedEventHandler OnMessage
		{
			add
			{
				lock (this) {
					_onMessage += value;
				}
			}

			remove
			{
				lock (this) {
					_onMessage -= value;
				}
			}
		}

		/// <summary>
		/// Called when a message is received
		/// </summary>
		public void AddOnMessage(MessageReceivedEventHandler onMessageHandler) 
		{
			_onMessage += onMessageHandler;
		}

		/// <summary>
		/// Called when the connection is closed
		/// </summary>
		public event DisconnectEventHandler OnDisconnect
		{
			add
			{
				lock (this) {
					_onDisconnect += value;
				}
			}

			remove
			{
				lock (this) {
					_onDisconnect -= value;
				}
			}
		}

		/// <summary>
		/// Called when the connection is closed
		/// </summary>
		public void AddOnDisconnect(DisconnectEventHandler disconnectHandler) 
		{
			_onDisconnect += disconnectHandler;
		}

		private MessageReceivedEventHandler _onMessage;
		private DisconnectEventHandler _onDisconnect;

		private void fireMessage (Message message)
		{
			UnityEvent uevt = new UnityEvent {
				Message = message,
			};
			
			addUnityEvent (uevt);
		}

		private void fireDisconnected (string message)
		{
			UnityEvent uevt = new UnityEvent {
				DisconnectMessage = message ?? "",
			};

			addUnityEvent (uevt);
		}

		private class UnityEvent {
			public string DisconnectMessage;
			public Message Message;
		}

		// Events must happen on the UI thread, we're not on it.
		private Queue<UnityEvent> unityEvents = new Queue<UnityEvent> ();
		private void addUnityEvent (UnityEvent evt)
		{
			lock (unityEvents) {
				unityEvents.Enqueue (evt);
			}
		}

		/// <summary>
		/// Runs as a Unity coroutine and handles at most one event per frame. Handler exceptions
		/// are swallowed so the pump survives, and it stops for good after delivering a disconnect.
		/// </summary>
		private IEnumerator unityMessagePump ()
		{
			while (true) {
				UnityEvent evt = null;

				lock (unityEvents) {
					if(unityEvents.Count > 0) {
						evt = unityEvents.Dequeue ();
					}
				}

				if (evt != null) {
					if (evt.Message != null) {
						try {
							if (this._onMessage != null) {
								this._onMessage (this, evt.Message);
							}
						}
						catch { }
					}

					if (evt.DisconnectMessage != null) {
						try {
							if (_onDisconnect != null) {
								_onDisconnect (this, evt.DisconnectMessage);
							}
						}
						catch { }

						break;
					}
				}

				// Wait until next frame before handling the next event
				yield return null;
			}
		}

        internal Connection(ServerEndpoint endpoint, string joinKey, Dictionary<string, string> joinData, Callback<Connection> connectedCallback, Callback<PlayerIOError> errorCallback)
        {
			Socket s = new Socket (AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			
			// The pump starts before connecting so that the join result and early messages have a
			// consumer.
			PlayerIO.owner.StartCoroutine (this.unityMessagePump ());
			
			SocketAsyncEventArgs args = new SocketAsyncEventArgs ();
			args.RemoteEndPoint = getEndpoint(endpoint);
			// Completed fires on a socket thread, not the Unity main thread.
			EventHandler<SocketAsyncEventArgs> connected = (sender, ax) => {
				if (args.SocketError == SocketError.Success) {
					MessageReceivedEventHandler msgHandler = null;

					// Setup processing of join response
					msgHandler = (sx, m) => {
						// The handler removes itself only on success. A failed join goes to
						// errorCallback, or is thrown when none was given.
						if (m.Type == "playerio.joinresult") {
							if (!m.GetBoolean (0)) {
								PlayerIOError error = new PlayerIOError ((ErrorCode)m.GetInt (1), m.GetString (2));

								if (errorCallback != null) {
									errorCallback (error);
								} else throw error;
							} else {
								this.Connected = true;

								this.OnMessage -= msgHandler;
								connectedCallback (this);
							}
						}
					};
					this.OnMessage += msgHandler;

					// Send join
					this.sendJoin (s, ax.RemoteEndPoint as EndPoint, joinKey, joinData);
				} else {
					PlayerIOError error = new PlayerIOError (ErrorCode.GeneralError, "Unable to connect, errorcode=" + args.SocketError);

					if (errorCallback != null) {
						errorCallback (error);
					} else throw error;
				}
			};

			args.Completed += connected;
			// False means the connect completed at once, and Completed will not be raised.
			if (!s.ConnectAsync (args)) connected (s, args);
        }

		private static EndPoint getEndpoint (ServerEndpoint endpoint)
		{
			IPAddress address;
			if (!IPAddress.TryParse (endpoint.Address, out address)) {
				IPHostEntry host = Dns.GetHostEntry (endpoint.Address);
				if (host == null) { throw new Exception ("Unable to get ip address for: " + endpoint.Address); }
				// When a name resolves to several addresses, the first IPv4 one is used, as the socket
				// is IPv4; the first address only when there is none.
				address = Array.Find (host.AddressList, a => a.AddressFamily == AddressFamily.InterNetwork) ?? host.AddressList [0];
			}

			return new IPEndPoint (address, endpoint.Port);
		}
        
		private void sendJoin(Socket s, EndPoint endpoint, string joinKey, Dictionary<string, string> joinData)
		{
			con = new MsgConnection {
				Owner = this,
			};

			con.Setup (bufferPool, bufferPool, s, endpoint);

			// Tell server to use Binary protocol
			con.SendProtocolSelection (PlayerIOClient.Internal.PlayerIOProtocolSelection.Binary);

			// Send join message
			Message joinMessage = Message.Create ("join", (object)joinKey);
			// Layout: the join key, then alternating key and value strings. For example, {"a":"1"}
			// gives join(joinKey, "a", "1").
			if (joinData != null) {
				foreach (var kvp in joinData) {
					joinMessage.Add (kvp.Key);
					joinMessage.Add (kvp.Value);
				}
			}
			this.Send(joinMessage);
		}

        /// <summary>
        /// Disconnect from the room.
        /// </summary>
        public void Disconnect()
        {
			this.Connected = false;
			this.con.Disconnect ();
        }

		/// <summary>
		/// Sends a message to the server.
		/// Thread Safe
		/// </summary>
		/// <param name="message">The message object to send.</param>
		public void Send(Message message)
        {
			this.con.Send (message);
        }

		/// <summary>
		/// Sends a message to the server.
		/// Thread Safe
		/// </summary>
		/// <param name="type">The type of the message to send.</param>
		/// <param name="parameters">The values to add to the message.</param>
		public void Send(string type, params object[] parameters)
		{
			this.con.Send (Message.Create (type, parameters));
		}
    }
}
