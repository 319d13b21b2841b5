/*
 * Turns a raw socket connection into a message connection that speaks one of three wire protocols
 * and can also answer plain HTTP on the same port. While the protocol is Auto, incoming bytes are
 * sniffed: the first byte is cast to the protocol enum, and a request handled as Http is buffered
 * until complete, then either upgraded to a websocket through one of two handshakes or answered
 * once and disconnected. Once a protocol is set, every read goes to the matching deserializer,
 * which reports messages back to this connection. Send frames outgoing messages for the current
 * protocol and caches each encoding on the message itself.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Globalization;

namespace PlayerIOClient.Internal
{
    internal abstract class SerializerConnection : identifier564
    {
        public PlayerIOProtocolSelection Protocol { get { return this._protocol; } }
        /// <summary>
        /// Starts as Auto. In that state Send refuses to send, and ReceivedBytes inspects incoming
        /// bytes to pick the protocol.
        /// </summary>
        private PlayerIOProtocolSelection _protocol = PlayerIOProtocolSelection.Auto;

        /// <summary>
        /// Only setProtocol assigns this. For Binary it is the serializer object itself. For the
        /// two websocket protocols it is a wrapper that strips framing and passes the payload on to
        /// that same serializer, so all three end in the same message decoding.
        /// </summary>
        private MessageDeserializer deserializer;
        private MessageSerializationAndDeserialization serializer = new MessageSerializationAndDeserialization();
        private HttpRequest httpRequest;

        /// <summary>
        /// Rejects big-endian hosts the first time the type is used. Code such as the websocket
        /// length parsing reverses network-order bytes and then reads them with BitConverter, which
        /// gives the right value only on a little-endian host.
        /// </summary>
        static SerializerConnection()
        {
            if (!BitConverter.IsLittleEndian)
                throw new Exception("You can't run the socket library on big endian machines: we only currently support running on little endian machines.");
        }

        /// <summary>
        /// Announces the protocol to the peer as one raw, unframed byte through SendBytes, then
        /// switches this side to it. Because isAutoSelection is false, OnAutoProtocolSelection is
        /// not raised.
        /// </summary>
        public void SendProtocolSelection(PlayerIOProtocolSelection newProtocol)
        {
            this.SendBytes(new byte[] { (byte)newProtocol });
            setProtocol(newProtocol, false);
        }

        /// <summary>
        /// Auto and Http match no case, so they leave the previous deserializer in place.
        /// OnAutoProtocolSelection fires only for choices made while sniffing incoming data.
        /// </summary>
        private void setProtocol(PlayerIOProtocolSelection newProtocol, bool isAutoSelection)
        {
            this._protocol = newProtocol;
            switch (this._protocol)
            {
                case PlayerIOProtocolSelection.Binary:
                    this.deserializer = this.serializer; break;
                case PlayerIOProtocolSelection.WebsocketRfc6544Binary:
                    this.deserializer = new RFC6544Deserializer(this.serializer); break;
                case PlayerIOProtocolSelection.WebsocketV76Base64:
                    this.deserializer = new V76WebSocketDeserializer(this.serializer); break;
            }

            if (isAutoSelection)
                OnAutoProtocolSelection(newProtocol);
        }

        /// <summary>
        /// Each encoding is stored on the message, so sending the same Message object again over
        /// the same protocol reuses the bytes. The websocket encodings are built from the binary
        /// encoding, and they also fill in the binary cache if it is still missing.
        /// </summary>
        public void Send(Message message)
        {

            Message.CachedSerializedBytes serializedMessage = null;
            switch(this.Protocol)
            {
                case PlayerIOProtocolSelection.WebsocketRfc6544Binary:
                    if (message.SerializedCache_Websocket6455Binary == null)
                    {
                        using (var writer = new MemoryStreamWriter())
                        {
                            // With no binary cache yet, this Frame overload serializes the
                            // message, stores the plain binary bytes through the out parameter and
                            // returns the framed bytes. Otherwise the cached binary bytes are only
                            // framed.
                            if(message.SerializedCache_Binary == null)
                                message.SerializedCache_Websocket6455Binary = (RFC6544Deserializer.Frame(writer, message, this.serializer, out message.SerializedCache_Binary));
                            else
                                message.SerializedCache_Websocket6455Binary = (RFC6544Deserializer.Frame(writer, message.SerializedCache_Binary));
                        }
                    }
                    serializedMessage = message.SerializedCache_Websocket6455Binary;
                    break;
                case PlayerIOProtocolSelection.WebsocketV76Base64:
                    if (message.SerializedCache_WebsocketV76Base64 == null)
                    {
                        using (var writer = new MemoryStreamWriter())
                        {
                            if (message.SerializedCache_Binary== null)
                                message.SerializedCache_WebsocketV76Base64 = (V76WebSocketDeserializer.Frame(writer, message, this.serializer, out message.SerializedCache_Binary));
                            else
                                message.SerializedCache_WebsocketV76Base64 = (V76WebSocketDeserializer.Frame(writer, message.SerializedCache_Binary));
                        }
                    }
                    serializedMessage = message.SerializedCache_WebsocketV76Base64;
                    break;
                case PlayerIOProtocolSelection.Binary:
                    if (message.SerializedCache_Binary == null)
                    {
                        using (var writer = new MemoryStreamWriter())
                        {
                            this.serializer.Serialize(message, writer);
                            message.SerializedCache_Binary = new Message.CachedSerializedBytes(writer.GetBytes());
                        }
                    }
                    serializedMessage = message.SerializedCache_Binary;
                    break;
                case PlayerIOProtocolSelection.Auto:
                    throw new Exception("You can't send from a connection with Auto Protocol. First set the protcol to the desired type.");
            }

            // The websocket encodings are slices of a larger array, so Start and Count are passed
            // through rather than the whole array.
            this.SendBytes(serializedMessage.Array, serializedMessage.Start, serializedMessage.Count);
        }

		public override void ReceivedBytes(byte[] buffer,int start,int count)
		{
            switch(this.Protocol)
            {
                case PlayerIOProtocolSelection.Auto:
                // Check client version compatibility; the later reads of an http request stay http
                PlayerIOProtocolSelection clientProtocol = this.httpRequest != null ? PlayerIOProtocolSelection.Http : (PlayerIOProtocolSelection)buffer[start];
                switch (clientProtocol)
                {
                    case PlayerIOProtocolSelection.Binary:
                    case PlayerIOProtocolSelection.WebsocketRfc6544Binary:
                    case PlayerIOProtocolSelection.WebsocketV76Base64:
                        // The protocol must be set before the recursive call below. Otherwise the
                        // remaining bytes would be sniffed again as a protocol byte.
                        this.setProtocol(clientProtocol, true);

                        //there were more bytes that came after the client version, 
                        //pass them to the now determined deserializer.
                        if (count > 1)
                            this.ReceivedBytes(buffer, start + 1, count - 1);

                        break;
                    
                    case PlayerIOProtocolSelection.Http:
                        // The request object persists across reads, so a request split over
                        // several packets is assembled here. Nothing is answered until AddBytes
                        // returns true.
                        if (this.httpRequest == null)
                            this.httpRequest = new HttpRequest();

                        if (this.httpRequest.AddBytes(buffer, start, count))
                        {
                            string strValue = "";
                            // Header names are looked up in lowercase and the upgrade value is
                            // compared ignoring case, so "WebSocket" also starts the handshake.
                            if (httpRequest.Headers.TryGetValue("upgrade", out strValue) && String.Compare(strValue,"websocket",true) == 0)
                            {
                                //Websockets!
                                using (var stream = new MemoryStream(2 * 1024))
                                using (var writer = new StreamWriter(stream,new UTF8Encoding(false)))
                                {
                                    var headers = httpRequest.Headers;
                                    // http lines end in CRLF whatever the system's newline
                                    writer.NewLine = "\r\n";

                                    writer.WriteLine("HTTP/1.1 101 WebSocket Protocol Handshake");
                                    writer.WriteLine("Upgrade: websocket");
                                    writer.WriteLine("Connection: Upgrade");

                                    //We don't check the Origin header. This would just be a nice to have, and might be considered a violation of protocol
                                    //See RFC section 4.2.2 bullet point 5: we don't check the origin header.
                                    if (headers.ContainsKey("origin"))
                                        writer.WriteLine("Sec-WebSocket-Origin: " + headers["origin"]);

                                    writer.WriteLine("Sec-WebSocket-Location: ws://" + headers["host"] + this.httpRequest.Resource);

                                    //No checking of Sec-WebSocket-Protocol: it would be nice to introduce at some later stage.
                                    var protocol = (String)null;
                                    if (headers.TryGetValue("sec-websocket-protocol", out protocol))
                                        writer.WriteLine("Sec-WebSocket-Protocol: " + protocol);

                                    // A sec-websocket-key header marks the newer handshake.
                                    // Without it, the request is treated as the older key1/key2
                                    // challenge.
                                    if (headers.ContainsKey("sec-websocket-key"))
                                    {
                                        // Send RFC version handshake!
                                        String key1 = headers["sec-websocket-key"] + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11";

                                        // The accept value is the base64 of the SHA-1 hash of the
                                        // client key followed by the fixed handshake GUID. The
                                        // client checks it to confirm the upgrade.
                                        var output = Convert.ToBase64String(SHA1.Create().ComputeHash(UTF8Encoding.UTF8.GetBytes(key1)));
                                        writer.WriteLine("Sec-WebSocket-Accept: " + output);

                                        writer.WriteLine("");
                                        // Flushing moves the buffered header text into the stream
                                        // before ToArray reads it below.
                                        writer.Flush();

                                        this.setProtocol(PlayerIOProtocolSelection.WebsocketRfc6544Binary, true);
                                    }
                                    else
                                    {
                                        //Tadah! RFC6544 doesn't match very well, does it? Back to 76
                                        writer.WriteLine("");
                                        // The flush must come before the raw hash is written to
                                        // the same stream. Otherwise the hash would land ahead of
                                        // the header text still held in the writer's buffer.
                                        writer.Flush();

                                        // The challenge holds key1's number in bytes 0 to 3,
                                        // key2's number in bytes 4 to 7 and the first eight body
                                        // bytes of the request in bytes 8 to 15. Its 16-byte MD5
                                        // hash is the answer sent after the headers.
                                        var challengeResponse = new byte[16];

                                        this.httpRequest.Body.Read(challengeResponse, 8, 8);

                                        this.addKeyBytes(challengeResponse, 0, headers["sec-websocket-key1"]);
                                        this.addKeyBytes(challengeResponse, 4, headers["sec-websocket-key2"]);

                                        var result = MD5.Create().ComputeHash(challengeResponse);

                                        stream.Write(result, 0, result.Length);

                                        this.setProtocol(PlayerIOProtocolSelection.WebsocketV76Base64, true);
                                    }

                                    this.SendBytes(stream.ToArray());
                                }
                            }
                            else
                            {
                                // A request without a websocket upgrade goes to GetHttpReply,
                                // which returns null unless overridden.
                                var reply = GetHttpReply(this.httpRequest);

                                if (reply != null)
                                {
                                    using (var stream = new MemoryStream(2 * 1024))
                                    using (var writer = new StreamWriter(stream))
                                    {
                                        //Write the header
                                        writer.NewLine = "\r\n";
                                        writer.WriteLine("HTTP/1.1 200 OK");
                                        // These six headers are set on every reply, replacing any
                                        // values already under the same keys. Content-Length is
                                        // the byte length of Content, which follows the blank
                                        // line.
                                        reply.Headers["Cache-Control"] = "private";
                                        reply.Headers["Content-Type"] = reply.ContentType;
                                        reply.Headers["Server"] = "GameServer";
                                        reply.Headers["Connection"] = "close";
                                        reply.Headers["Date"] = DateTime.UtcNow.ToString("R", CultureInfo.InvariantCulture);
                                        reply.Headers["Content-Length"] = reply.Content.Length.ToString();

                                        foreach (var pair in reply.Headers)
                                        {
                                            writer.Write(pair.Key);
                                            writer.Write(": ");
                                            writer.WriteLine(pair.Value);
                                        }
                                        writer.WriteLine();
                                        writer.Flush();

                                        //Header string has been built, send it ASAP
                                        stream.Write(reply.Content, 0, reply.Content.Length);
                                        this.SendBytes(stream.ToArray());
                                    }
                                }

                                // The connection is closed after every plain HTTP request, whether
                                // or not a reply was sent.
                                this.Disconnect();
                            }
                        }

                        break;
                }
                break;
            
                case PlayerIOProtocolSelection.Binary:
                case PlayerIOProtocolSelection.WebsocketRfc6544Binary:
                case PlayerIOProtocolSelection.WebsocketV76Base64:
                    try
                    {
                        // Each read is handed over in arrival order, because the websocket
                        // deserializers keep partial frames between calls. Any exception thrown
                        // while decoding, such as an unknown websocket opcode or an oversized
                        // length, disconnects the client.
                        this.deserializer.Deserialize(buffer, start, count, this);
                    }
                    catch (Exception e)
                    {
                        this.LogWarn("Unhandled exception while deserializing message from client@" + this.EndPoint + ", disconnecting.",e);
                        this.Disconnect();
                    }
                    break;
            }
		}

        /// <summary>
        /// Turns one older-handshake key into four bytes. All its digits are read as one number,
        /// divided by the count of spaces in the key, and the integer result is written most
        /// significant byte first. For example, the key "1 2 3" gives 123 / 2 = 61, written as 00
        /// 00 00 3D.
        /// </summary>
        private void addKeyBytes(byte[] challengeResponse, int position, string key)
        {
            var chars = key.ToCharArray();
            var keyNumber = long.Parse(new String(Array.FindAll<char>(chars, c => c >= '0' && c<='9')));
            var numberOfSpaces = Array.FindAll<char>(chars, c => c == ' ').Length;

            var number = (int)(keyNumber / numberOfSpaces);
            var numberBits = BitConverter.GetBytes(number);

            // The static constructor admits only little-endian hosts, so this reversal always runs
            // and produces the big-endian order the challenge needs.
            if(BitConverter.IsLittleEndian) Array.Reverse(numberBits);

            Array.Copy(numberBits,0,challengeResponse,position,4);
        }

        /// <summary>
        /// Called when the socket connection decides to use an automatic serialization/deserialization method.
        /// </summary>
        /// <param name="selectedProtocol">The <see cref="Protocol"/> that was selected</param>
        public virtual void OnAutoProtocolSelection(PlayerIOProtocolSelection selectedProtocol) { }

        /// <summary>
        /// When a plain http request comes in, this method returns the reply to send, or null for none.
        /// </summary>
        public virtual HttpResponse GetHttpReply(HttpRequest request) { return null; }
    }
}
