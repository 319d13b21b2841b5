/*
 * Listens for incoming TCP connections and hands each accepted socket to a subclass. The
 * AddListener overloads bind non-blocking listening sockets and start an asynchronous accept on
 * each; acceptCallback ends that accept, re-arms the next one, then calls GotSocket. Stopping all
 * listeners sets the list to null, which tells pending accept callbacks to return without
 * re-arming.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace PlayerIOClient.Internal
{
	internal class SocketServerException : Exception
	{
		public readonly IPEndPoint Endpoint;

		public SocketServerException (IPEndPoint endpoint, string message)
			: base (message + " (Local Endpoint: " + endpoint + ")")
		{
			this.Endpoint = endpoint;
		}
	}

	internal abstract class SocketAcceptor
	{
		private AsyncCallback onAcceptCallback;

		public SocketAcceptor ()
		{
			this.onAcceptCallback = new AsyncCallback (this.acceptCallback);
		}

		private List<Socket> listeners = new List<Socket> ();

		public IEnumerable<IPEndPoint> ListeningEndpoints
		{
			get {
				foreach (var socket in this.listeners) {
					yield return (IPEndPoint)socket.LocalEndPoint;
				}
			}
		}

		/// <summary>
		/// Binds IPv4 and, where the OS supports it, IPv6 on the same port; if either fails, any
		/// listener already opened on that port is closed before the error is rethrown.
		/// </summary>
		public void AddListener (int port)
		{
			try {
				this.AddListener (new IPEndPoint (IPAddress.Any, port));

				if (Socket.OSSupportsIPv6) {
					this.AddListener (new IPEndPoint (IPAddress.IPv6Any, port));
				}
			}
			catch {
				this.StopListeners (port);

				throw;
			}
		}

		/// <summary>
		/// Accepts the address only if its text matches one of the addresses this machine's host
		/// name resolves to; otherwise throws ArgumentException.
		/// </summary>
		public void AddListener (string address, int port)
		{
			string host = Dns.GetHostName ();
			IPHostEntry ip = Dns.GetHostEntry (host);
			foreach (IPAddress a in ip.AddressList) {
				if (a.ToString () == address) {
					this.AddListener (new IPEndPoint (a, port));
					return;
				}
			}

			throw new ArgumentException ("That is not an ip of the current machine!", "address");
		}

		public void AddListener (IPEndPoint endpoint)
		{
			try {
				Socket listener = new Socket (endpoint.Address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
				listener.Blocking = false;
				listener.Bind (endpoint);
				listener.Listen (2000);
				listener.BeginAccept (onAcceptCallback, listener);

				this.listeners.Add (listener);
			}
			catch (Exception e) {
				// A permission failure is rethrown as is; any other failure is wrapped with the
				// endpoint that could not be bound.
				if (e.Message == "An attempt was made to access a socket in a way forbidden by its access permissions") { throw; }

				throw new SocketServerException (endpoint, e.Message);
			}
		}

		public void StopListeners (int port)
		{
			List<Socket> removed = new List<Socket> ();

			foreach (Socket x in this.listeners) {
				if (((IPEndPoint)x.LocalEndPoint).Port == port){
					x.Close ();
					removed.Add (x);
				}
			}

			// Removal happens after the loop because the list cannot be changed while it is being
			// enumerated.
			removed.ForEach (s => this.listeners.Remove (s));
		}

		public void StopListeners ()
		{
			List<Socket> tempListeners = this.listeners;
			this.listeners = null;

			foreach (Socket x in tempListeners) {
				x.Close ();
			}
		}

		/// <summary>
		/// Runs once per accepted connection on the socket passed as the async state.
		/// </summary>
		private void acceptCallback (IAsyncResult ar)
		{
			Socket srv = (Socket)ar.AsyncState;

			Socket socket = null;
			IPEndPoint remoteEndpoint = null;

			try {
				// A null list means all listeners were stopped, so the callback ends without
				// accepting or re-arming.
				if (this.listeners != null) {
					socket = srv.EndAccept (ar);
					remoteEndpoint = (IPEndPoint)socket.RemoteEndPoint;
				}
				else return;
			}
			catch (ObjectDisposedException e) {
				FatalException (remoteEndpoint, "Object Disposed", e);
				return;
			}
			catch (SocketException se) {
				// A reset from the remote side is not reported, but the next accept is still
				// started below.
				if (se.SocketErrorCode != SocketError.ConnectionReset) {
					FatalException (remoteEndpoint, "Unable to end accecpt", se);
				}
			}
			catch (Exception e) {
				FatalException (remoteEndpoint, "Unable to end accecpt", e);
			}

			// The next accept is started even when this one failed, so one bad connection does not
			// stop the listener.
			try {
				srv.BeginAccept (onAcceptCallback, srv);
			}
			catch (Exception e) {
				FatalException (remoteEndpoint, "Excepting setting up listner for next socket", e);
			}

			// The socket is handed over only after re-arming, so a slow GotSocket does not delay
			// further accepts.
			if (socket != null) {
				this.GotSocket (socket, remoteEndpoint);
			}
		}

		public abstract void GotSocket (Socket socket, IPEndPoint remoteEndPoint);

		/// <summary>
		/// Writes the message and exception in red to the console; subclasses can override this to
		/// report differently.
		/// </summary>
		public virtual void FatalException (EndPoint remoteEndpoint, string message, Exception e)
		{
			Console.ForegroundColor = ConsoleColor.Red;
			Console.WriteLine (message);
			if (e != null) {
				Console.WriteLine (e.ToString ());
			}
			Console.ResetColor ();
		}
	}
}
