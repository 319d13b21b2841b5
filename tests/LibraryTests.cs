/*
 * Exercises the client library on its own: the message codec fed in uneven chunks, websocket
 * frames fed one byte at a time, a server-end connection answering an upgrade and pings over a
 * loopback socket, the MPB round trip of request objects, and the HTTP call channel against a
 * small in-process listener. The last test joins these pieces. A guest connect, a room list and a
 * room join are served by the local Api and a raw TCP room thread. Engine.RunUntil pumps the
 * callbacks, and they must arrive on the test's own thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PlayerIOClient;
using PlayerIOClient.Internal;
using PlayerIOClient.Internal.MPB;
using UnityEngine;
using Xunit;

public class LibraryTests
{
    // Collects what the codec hands to a connection.
    class Collector : identifier564
    {
        /// <summary>
        /// Filled under a lock in GotMessage, in decode order. In the room test it is filled on the
        /// room-server thread and read on the test thread.
        /// </summary>
        public readonly List<PlayerIOClient.Message> Got = new List<PlayerIOClient.Message>();
        public override void GotMessage(PlayerIOClient.Message message) { lock (Got) Got.Add(message); }
        /// <summary>
        /// Raw byte and disconnect notifications are ignored because these tests only compare
        /// decoded messages.
        /// </summary>
        public override void ReceivedBytes(byte[] buffer, int start, int count) { }
        public override void Disconnected(SocketError error, string message) { }
    }

    class Owner : MonoBehaviour { }

    // The library's server end of a room connection (protocol chosen by the first byte): bytes go
    // in through ReceivedBytes, and what it sends comes out of the socket that Open returns.
    class Peer : SerializerConnection
    {
        public readonly List<PlayerIOClient.Message> Got = new List<PlayerIOClient.Message>();
        public override void GotMessage(PlayerIOClient.Message message) { lock (Got) Got.Add(message); }
        public override void Disconnected(SocketError error, string message) { }

        /// <summary>
        /// Builds a connected loopback pair. Port 0 lets the OS choose a free port, and the
        /// accepted server socket is passed to Setup with a small BufferPool. The client end is
        /// returned so the test can read what the peer sends, and its 5-second receive timeout
        /// makes a missing reply throw instead of hanging.
        /// </summary>
        public Socket Open()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { ReceiveTimeout = 5000 };
            client.Connect(listener.LocalEndpoint);
            Socket server = listener.AcceptSocket();
            // Only the listening socket is closed; the accepted and client sockets stay connected.
            listener.Stop();
            var pool = new BufferPool(4096, 1, 1);
            Setup(pool, pool, server, server.RemoteEndPoint);
            return client;
        }
    }

    // A tiny API on 127.0.0.1: handle(path, token, body) gives the reply (success?, message).
    sealed class Api : IDisposable
    {
        readonly HttpListener http = new HttpListener();
        public readonly string Url;

        /// <summary>
        /// handle gets the request's absolute path, the value of the TokenHeader header (null when
        /// absent) and the body stream. It returns the success flag and the object that
        /// WriteResponse writes back.
        /// </summary>
        public Api(Func<string, string, Stream, Tuple<bool, identifier582>> handle)
        {
            Url = "http://127.0.0.1:" + FreePort() + "/api";
            // HttpListener prefixes must end in '/', so Url is kept without it and the channel
            // appends the call number after it.
            http.Prefixes.Add(Url + "/");
            http.Start();
            // Requests are served one at a time on a background thread. GetContext throws once
            // Dispose closes the listener, and the empty catch ends the loop there.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = http.GetContext();
                        var reply = handle(context.Request.Url.AbsolutePath, context.Request.Headers[identifier5.identifier413.TokenHeader], context.Request.InputStream);
                        identifier5.identifier413.WriteResponse(context.Response.OutputStream, reply.Item1, reply.Item2);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() { http.Close(); }
    }

    /// <summary>
    /// Binds port 0, reads the port the OS assigned and releases it. The result serves both as the
    /// Api's port and, in the error test, as an address where nothing listens.
    /// </summary>
    static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// Renders each value with its runtime type name, so a test compares types as well as values.
    /// Byte arrays are shown as base64, since their ToString would not show the contents. For
    /// example, Create("Hi", 1) gives "Hi:Int32=1".
    /// </summary>
    static string Describe(PlayerIOClient.Message m)
    {
        var values = Enumerable.Range(0, (int)m.Count).Select(i => m[(uint)i]);
        return m.Type + ":" + string.Join(",", values.Select(v => v.GetType().Name + "=" + (v is byte[] ? Convert.ToBase64String((byte[])v) : v)));
    }

    /// <summary>
    /// Writes the messages back to back through one codec and one writer, giving the byte stream a
    /// peer would receive.
    /// </summary>
    static byte[] Serialize(MessageSerializationAndDeserialization codec, params PlayerIOClient.Message[] messages)
    {
        var writer = new MemoryStreamWriter();
        foreach (var m in messages)
            codec.Serialize(m, writer);
        return writer.GetBytes();
    }

    [Fact]
    public void CodecReassemblesMessagesOfEveryValueTypeSplitAndJoinedAcrossReads()
    {
        // Covers each value type the codec writes, plus non-ASCII text, ulong.MaxValue, an empty
        // string, a message with no values and bytes 0 and 255.
        var sent = new[] {
            PlayerIOClient.Message.Create("All", "héllo", -5, 7u, -9L, ulong.MaxValue, 1.5f, -2.25, true, false, new byte[] { 0, 255, 7 }),
            PlayerIOClient.Message.Create("Ping"),
            PlayerIOClient.Message.Create("Move", "", 300000, -0.5f),
        };
        byte[] bytes = Serialize(new MessageSerializationAndDeserialization(), sent);
        // Chunks of 1, 5 and 17 bytes end reads in the middle of lengths and values, and
        // bytes.Length feeds everything in one call. A new codec per size keeps partial state from
        // carrying between runs.
        foreach (int chunk in new[] { 1, 5, 17, bytes.Length })
        {
            var codec = new MessageSerializationAndDeserialization();
            var connection = new Collector();
            // Math.Min clips the last chunk. For example, 17-byte chunks of a 40-byte stream are
            // fed as 17, 17 and 6.
            for (int start = 0; start < bytes.Length; start += chunk)
                codec.Deserialize(bytes, start, Math.Min(chunk, bytes.Length - start), connection);
            Assert.Equal(sent.Select(Describe), connection.Got.Select(Describe));
        }
    }

    [Fact]
    public void Base64WebsocketFrameDecodesWhenReadsEndInsideACharacterGroup()
    {
        var sent = PlayerIOClient.Message.Create("Move", "abc", 300000, -0.5f);
        PlayerIOClient.Message.CachedSerializedBytes binary;
        // Frame returns a segment of a larger array, so only Start through Start+Count is copied
        // out. The binary form handed back through the out parameter is not used here.
        var framed = V76WebSocketDeserializer.Frame(new MemoryStreamWriter(), sent, new MessageSerializationAndDeserialization(), out binary);
        byte[] bytes = framed.Array.Skip(framed.Start).Take(framed.Count).ToArray();
        var deserializer = new V76WebSocketDeserializer(new MessageSerializationAndDeserialization());
        var connection = new Collector();
        // One byte per call makes nearly every read end inside a base64 group of four characters,
        // so the deserializer must keep partial groups between calls.
        foreach (byte b in bytes)
            deserializer.Deserialize(new[] { b }, 0, 1, connection);
        Assert.Equal(new[] { Describe(sent) }, connection.Got.Select(Describe));
    }

    [Fact]
    public void WebsocketUpgradeSplitAcrossReadsGetsAPlainHandshakeReply()
    {
        var peer = new Peer();
        using (Socket client = peer.Open())
        {
            // The first read starts one byte into its buffer and ends inside a header line.
            byte[] request = Encoding.ASCII.GetBytes("xGET /room HTTP/1.1\r\nHost: h\r\nUpgrade: websocket\r\nSec-WebSocket-Key: dGhlIHNhbXBsZSBub25jZQ==\r\n\r\n");
            // Starting at index 1 keeps the 'x' away from the peer, so the start offset must be
            // honoured. The 20 bytes are exactly "GET /room HTTP/1.1\r\n", and the rest arrives in
            // a second call at offset 0 of a new array.
            peer.ReceivedBytes(request, 1, 20);
            peer.ReceivedBytes(request.Skip(21).ToArray(), 0, request.Length - 21);
            var reply = new List<byte>();
            var buffer = new byte[1024];
            // Receives until the expected accept header is present. A zero read means the peer
            // closed the connection first, and the timeout from Open turns a missing reply into an
            // exception.
            while (!Encoding.ASCII.GetString(reply.ToArray()).Contains("Sec-WebSocket-Accept: s3pPLMBiTxaQ9kYGzzhZRbK+xOo="))
            {
                int read = client.Receive(buffer);
                Assert.NotEqual(0, read);
                reply.AddRange(buffer.Take(read));
            }
            // Only the status line and the Upgrade header are pinned in order. The rest of the
            // reply is checked only for the accept header.
            Assert.StartsWith("HTTP/1.1 101 WebSocket Protocol Handshake\r\nUpgrade: websocket\r\n", Encoding.ASCII.GetString(reply.ToArray()));
        }
    }

    [Fact]
    public void WebsocketPingsGetFinalPongsWithTheirPayloadAndTheNextFrameIsAMessage()
    {
        var peer = new Peer();
        using (Socket client = peer.Open())
        {
            byte[] message = Serialize(new MessageSerializationAndDeserialization(), PlayerIOClient.Message.Create("Hi", 1));
            // Protocol byte 11 (RFC 6455), a ping "ab", an empty ping, then a binary frame; all masked with key 0.
            var input = new List<byte> { 11, 0x89, 0x82, 0, 0, 0, 0, (byte)'a', (byte)'b', 0x89, 0x80, 0, 0, 0, 0, 0x82, (byte)(0x80 | message.Length), 0, 0, 0, 0 };
            input.AddRange(message);
            peer.ReceivedBytes(input.ToArray(), 0, input.Count);
            // Checked right after ReceivedBytes returns, so the binary frame is decoded within
            // that call, and the two pings add no messages.
            Assert.Equal(new[] { "Hi:Int32=1" }, peer.Got.Select(Describe));
            var pongs = new byte[6];
            // TCP may deliver the 6 pong bytes over several receives, so this loops until all have
            // arrived or a read returns 0.
            for (int read = 0, got = 1; read < pongs.Length && got > 0; read += got)
                got = client.Receive(pongs, read, pongs.Length - read, SocketFlags.None);
            // Unmasked server frames: 0x8A is FIN plus pong, followed by the length and the echoed
            // payload. That gives 2 and 'ab' for the first ping, and 0 with no payload for the
            // empty one.
            Assert.Equal(new byte[] { 0x8A, 0x02, (byte)'a', (byte)'b', 0x8A, 0x00 }, pongs);
        }
    }

    [Fact]
    public void LoginRepliesRoundTripThroughMpb()
    {
        // Every field gets a distinct non-default value, so a field that is dropped or read into
        // the wrong slot shows up in the comparison.
        var connect = new identifier5.identifier26 { identifier27 = "token", identifier28 = "bob", identifier29 = true, identifier30 = "cdnmap|http://x", identifier31 = "partner" };
        var connectBack = identifier609.Deserialize<identifier5.identifier26>(identifier609.Serialize(connect));
        Assert.Equal(new object[] { "token", "bob", true, "cdnmap|http://x", "partner" },
            new object[] { connectBack.identifier27, connectBack.identifier28, connectBack.identifier29, connectBack.identifier30, connectBack.identifier31 });

        // identifier53's writer and reader are in different files.
        var register = new identifier5.identifier53 { identifier54 = "token", identifier55 = "bob", identifier56 = true, identifier57 = "map", identifier58 = "partner" };
        var registerBack = identifier609.Deserialize<identifier5.identifier53>(identifier609.Serialize(register));
        Assert.Equal(new object[] { "token", "bob", true, "map", "partner" },
            new object[] { registerBack.identifier54, registerBack.identifier55, registerBack.identifier56, registerBack.identifier57, registerBack.identifier58 });

        // Field 1 string: tag 0x0A, length, UTF-8; field 3 bool: tag 0x18, varint 1.
        Assert.Equal(new byte[] { 0x0A, 0x02, (byte)'a', (byte)'b', 0x18, 0x01 }, identifier609.Serialize(new identifier5.identifier26 { identifier27 = "ab", identifier29 = true }));
    }

    [Fact]
    public void ErrorRepliesAndTransportFailuresBecomeErrorsWithCodeAndMessage()
    {
        // The handler keeps the last path and token so the test can check what the channel
        // actually sent.
        string path = null, token = null;
        using (var api = new Api((p, t, body) =>
        {
            path = p;
            token = t;
            // Paths ending in /403 get the registration error object; anything else gets the plain
            // error. Both are written with success false.
            if (p.EndsWith("/403"))
                return Tuple.Create(false, (identifier582)new identifier5.identifier59 { identifier60 = (int)ErrorCode.InvalidRegistrationData, identifier61 = "Taken", identifier62 = "Username taken" });
            return Tuple.Create(false, (identifier582)new identifier5.identifier18 { identifier19 = (int)ErrorCode.InvalidPassword, identifier20 = "Wrong password" });
        }))
        {
            var channel = new identifier5.identifier413(api.Url);
            channel.SetToken("tok");
            // With success false the reply body is read as an error and thrown as the third type
            // argument. Its message joins the code name and the text with "; ".
            var error = Assert.Throws<PlayerIOError>(() => channel.Call<identifier5.identifier22, identifier5.identifier26, PlayerIOError>(400, new identifier5.identifier22 { identifier23 = "game", identifier24 = "bob", identifier25 = "pw" }));
            Assert.Equal(ErrorCode.InvalidPassword, error.ErrorCode);
            Assert.Equal("InvalidPassword; Wrong password", error.Message);
            // The call number becomes the last path segment, so 400 gives /api/400. The token from
            // SetToken arrives in the TokenHeader header.
            Assert.Equal("/api/400", path);
            Assert.Equal("tok", token);

            var registration = Assert.Throws<PlayerIORegistrationError>(() => channel.Call<identifier5.identifier41, identifier5.identifier53, PlayerIORegistrationError>(403, new identifier5.identifier41 { identifier42 = "game" }));
            Assert.Equal(ErrorCode.InvalidRegistrationData, registration.ErrorCode);
            // The third field of the registration error object comes back as UsernameError.
            Assert.Equal("Username taken", registration.UsernameError);
        }

        // Nothing listens on the freshly released port, so the connection fails. That transport
        // failure still surfaces as a PlayerIOError with GeneralError.
        var down = new identifier5.identifier413("http://127.0.0.1:" + FreePort() + "/api");
        var failure = Assert.Throws<PlayerIOError>(() => down.Call<identifier5.identifier22, identifier5.identifier26, PlayerIOError>(400, new identifier5.identifier22()));
        Assert.Equal(ErrorCode.GeneralError, failure.ErrorCode);
    }

    [Fact]
    public void GuestLoginListsRoomsAndTalksInARoomOnThePlayerLoop()
    {
        // Reset clears engine state left by earlier tests, and one frame runs after the Owner
        // component is added and before UnityInit receives it.
        Engine.Reset();
        var owner = new GameObject("PlayerIO").AddComponent<Owner>();
        Engine.Frame();
        PlayerIO.UnityInit(owner);

        // The room listener is bound first so that its port can go into the reply to call 27.
        var room = new TcpListener(IPAddress.Loopback, 0);
        room.Start();
        int roomPort = ((IPEndPoint)room.LocalEndpoint).Port;
        using (var api = new Api((path, token, body) =>
        {
            // Three calls are served. Call 10 echoes a field of the login request, which is why
            // ConnectUserId comes back as "Guest7". Call 30 returns one room with MapID 3. Call 27
            // requires the token "T" issued by call 10, points at the room listener and returns
            // "K", which the client then sends in its join message. Any other path fails with the
            // path in the text.
            switch (path)
            {
                case "/api/10":
                    var login = identifier5.identifier413.ReadRequest<identifier5.identifier6>(body);
                    return Tuple.Create(true, (identifier582)new identifier5.identifier12 { identifier13 = "T", identifier14 = login.identifier9 });
                case "/api/30":
                    return Tuple.Create(true, (identifier582)new identifier5.identifier131 { identifier132 = new List<identifier5.identifier133> {
                        new identifier5.identifier133 { identifier134 = "1.h.m.s", identifier135 = "ServerV1009", identifier136 = 2, identifier137 = identifier0.Convert(new Dictionary<string, string> { { "MapID", "3" } }) } } });
                case "/api/27":
                    if (token != "T")
                        return Tuple.Create(false, (identifier582)new identifier5.identifier18 { identifier20 = "no token" });
                    return Tuple.Create(true, (identifier582)new identifier5.identifier146 { identifier148 = "K",
                        identifier149 = new List<identifier5.identifier121> { new identifier5.identifier121 { identifier122 = "127.0.0.1", identifier123 = roomPort } } });
            }
            return Tuple.Create(false, (identifier582)new identifier5.identifier18 { identifier20 = "unknown " + path });
        }))
        {
            // PLAYERIO_API points the library at the local Api. The previous value is restored in
            // finally so later tests are unaffected.
            string previous = Environment.GetEnvironmentVariable("PLAYERIO_API");
            Environment.SetEnvironmentVariable("PLAYERIO_API", api.Url);
            try
            {
                // The test thread's id; every id recorded in threads must equal it.
                int loop = Thread.CurrentThread.ManagedThreadId;
                var threads = new List<int>();
                Client client = null;
                PlayerIOError error = null;
                PlayerIO.Connect("game", "public", "Guest7", null, null, null, c => { threads.Add(Thread.CurrentThread.ManagedThreadId); client = c; }, e => error = e);
                // Fails if RunUntil reports that neither the client nor an error arrived within
                // its limit of 10.
                Assert.True(Engine.RunUntil(() => client != null || error != null, 10));
                Assert.Null(error);
                Assert.Equal("Guest7", client.ConnectUserId);

                RoomInfo[] rooms = null;
                client.Multiplayer.ListRooms("ServerV1009", null, 0, 0, r => rooms = r, e => error = e);
                Assert.True(Engine.RunUntil(() => rooms != null || error != null, 10));
                // Each room is flattened to Id:RoomType:OnlineUsers:MapID, which checks that the
                // room data built by identifier0.Convert reads back on the client.
                Assert.Equal(new[] { "1.h.m.s:ServerV1009:2:3" }, rooms.Select(r => r.Id + ":" + r.RoomType + ":" + r.OnlineUsers + ":" + r.RoomData["MapID"]));

                // The room server: protocol byte 0, then "join"(joinKey); it answers the join and one message.
                var fromClient = new Collector();
                // Accepts one connection and ends unless the first byte is protocol 0. It decodes
                // the rest, answers the first message with a join result and a Hello, and keeps
                // reading until a second message arrives or a read returns 0.
                var server = new Thread(() =>
                {
                    using (Socket socket = room.AcceptSocket())
                    {
                        var codec = new MessageSerializationAndDeserialization();
                        var buffer = new byte[4096];
                        int read = socket.Receive(buffer);
                        if (buffer[0] != 0)
                            return;
                        // Offset 1 skips the protocol byte; the join message may already be in
                        // this first read.
                        codec.Deserialize(buffer, 1, read - 1, fromClient);
                        bool answered = false;
                        while (read > 0 && fromClient.Got.Count < 2)
                        {
                            // Setting answered inside the condition makes the reply go out only
                            // once, on the first pass that finds one collected message.
                            if (fromClient.Got.Count == 1 && !answered && (answered = true))
                                socket.Send(Serialize(codec, PlayerIOClient.Message.Create("playerio.joinresult", true), PlayerIOClient.Message.Create("Hello", "world", 42)));
                            read = socket.Receive(buffer);
                            codec.Deserialize(buffer, 0, read, fromClient);
                        }
                    }
                }) { IsBackground = true };
                server.Start();

                var received = new List<PlayerIOClient.Message>();
                client.Multiplayer.CreateJoinRoom("1.h.m.s", "ServerV1009", true, new Dictionary<string, string>(), null, connection =>
                {
                    threads.Add(Thread.CurrentThread.ManagedThreadId);
                    // Each received message is answered with a Ping, the second message the room
                    // thread waits for before it ends.
                    connection.OnMessage += (sender, m) => { received.Add(m); ((Connection)sender).Send("Ping", 1.5f); };
                }, e => error = e);
                Assert.True(Engine.RunUntil(() => received.Count > 0 || error != null, 10));
                Assert.Null(error);
                Assert.Equal(new[] { "Hello:String=world,Int32=42" }, received.Select(Describe));
                // Waiting for the room thread means fromClient holds both messages before it is
                // read.
                Assert.True(server.Join(10000));
                Assert.Equal(new[] { "join:String=K", "Ping:Single=1.5" }, fromClient.Got.Select(Describe));
                // Both the connect callback and the room-join callback ran on the test thread.
                Assert.Equal(new[] { loop, loop }, threads);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PLAYERIO_API", previous);
                // In finally, so a failed assert does not leave the room listener bound.
                room.Stop();
            }
        }
    }
}
