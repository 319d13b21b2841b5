/*
 * Strips and adds websocket framing around the binary message encoding, in two styles. Each
 * deserializer wraps another one: incoming bytes are unframed in place in the caller's buffer and
 * the payload is passed on. Bytes cut off mid-header or mid-group are saved and put in front of
 * the next read. The older style carries base64 text between a 0x00 and a 0xFF byte; the other
 * uses binary frames with a length header and a four-byte mask, and answers pings itself. The
 * static Frame methods go the other way, wrapping serialized messages for Send.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace PlayerIOClient.Internal
{
    internal class V76WebSocketDeserializer : MessageDeserializer
    {
        /// <summary>
        /// Whether reading is inside a 0x00...0xFF frame. It is kept across calls, so a frame may
        /// span several reads.
        /// </summary>
        private bool inMessage;

        /// <summary>
        /// The 64 base64 characters followed by '=', so index 64 stands for padding.
        /// </summary>
        static byte[] codex = Array.ConvertAll<char, byte>("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=".ToCharArray(), c => (byte)c);
        static int[] inverseCodex;

        /// <summary>
        /// Maps each alphabet byte back to its index. '=' maps to 64, and so does the value 64
        /// itself, which Deserialize uses for characters past the end of input; both decode as
        /// padding. Bytes outside the alphabet map to 0.
        /// </summary>
        static V76WebSocketDeserializer()
        {
            inverseCodex = new int[256];
            for (int i = 0; i != codex.Length; i++)
                inverseCodex[codex[i]] = i;
            inverseCodex[64] = 64;
        }

        private MessageDeserializer underlyingDeserializer;
        public V76WebSocketDeserializer(MessageDeserializer underlyingDeserializer)
        {
            this.underlyingDeserializer = underlyingDeserializer;
        }

        //the characters of a base64 group that the end of the previous read cut off
        System.IO.MemoryStream leftover;
        public override void Deserialize(byte[] bytes, int start, int count, identifier564 messageHandler)
        {
            // A saved partial group is joined with the new bytes in a fresh array, so decoding
            // resumes at the group's first character.
            if (this.leftover != null)
            {
                this.leftover.Write(bytes, start, count);
                bytes = leftover.ToArray();
                this.leftover = null;
                start = 0;
                count = bytes.Length;
            }

            int end = start + count;

            int startMessage = 0;

            //we reuse the original byte array, start pos. Remember that Base64 deserialized content is always shorter than the encoded content..
            int writePosition = 0;

            // Outside a frame, every byte is skipped until a 0x00. Inside one, characters are
            // taken four at a time and decoded into bytes written back over the input from
            // startMessage on.
            for (int i = start; i < end; i++)
            {
                if (!inMessage)
                {
                    if (bytes[i] == 0x00)
                    {
                        inMessage = true;
                        startMessage = writePosition = i + 1;
                    }
                }
                else
                {
                    //a group the read cut off, with no end of frame in it, waits for the rest of its characters
                    if (end - i < 4 && Array.IndexOf(bytes, (byte)0xFF, i, end - i) < 0)
                    {
                        leftover = new System.IO.MemoryStream(end - i);
                        leftover.Write(bytes, i, end - i);
                        break;
                    }
                    // Positions past the end get 64, which decodes as padding. Afterwards i rests
                    // on the group's last character.
                    byte e0 = bytes[i];
                    int e1 = (++i >= end) ? 64 : bytes[i];
                    int e2 = (++i >= end) ? 64 : bytes[i];
                    int e3 = (++i >= end) ? 64 : bytes[i];

                    if (e0 == 0xFF)
                    {
                        inMessage = false;
                    }
                    else
                    {
                        //In case broken clients drop the first base64 padding by mistake..
                        if (e1 == 0xFF)
                        {
                            // Rewinding makes the loop's increment land just after the 0xFF. With
                            // e0 at position p, i is p+3 here; i -= 2 followed by i++ gives p+2.
                            inMessage = false;
                            i -= 2;
                            e2 = e3 = e1 = 64;
                        }
                        else if (e2 == 0xFF)
                        {
                            inMessage = false;
                            i -= 1;
                            e3 = e2 = 64;
                        }
                        else if (e3 == 0xFF)
                        {
                            inMessage = false;
                            e3 = 64;
                        }

                        // For example, "TWFu" has indexes 19, 22, 5 and 46. These give
                        // (19<<2)|(22>>4) = 77, ((22&15)<<4)|(5>>2) = 97 and ((5&3)<<6)|46 = 110,
                        // the bytes of "Man". For "TQ==", index2 is 64, so only the first byte,
                        // 77, is written.
                        int index0 = inverseCodex[e0];
                        int index1 = inverseCodex[e1];
                        int index2 = inverseCodex[e2];
                        int index3 = inverseCodex[e3];

                        int decodedByte0 = (index0 << 2) | (index1 >> 4);
                        int decodedByte1 = ((index1 & 0xf) << 4) | (index2 >> 2);
                        int decodedByte2 = ((index2 & 0x3) << 6) | (index3);

                        // Four characters decode to at most three bytes, so writePosition never
                        // overtakes i. The in-place writes only cover characters already read.
                        bytes[writePosition++] = (byte)decodedByte0;
                        if (index2 != 64)
                        {
                            bytes[writePosition++] = (byte)decodedByte1;
                            if (index3 != 64)
                            {
                                bytes[writePosition++] = (byte)decodedByte2;
                            }
                        }
                    }

                    //We've finished decoding a message: initiate callbacks to application
                    //note that there by definition can only be 0 or one completed messages in a callback. We might have a broken client, but that shouldn't
                    //be our problem. This whole system is layering on top of an encoding of a single complete message per base64 frame.
                    if (!inMessage)
                    {
                        underlyingDeserializer.Deserialize(bytes, startMessage, writePosition - startMessage, messageHandler);
                    }
                }
            }

            //call callbacks with all the messages (could be an incomplete one)
            if (inMessage)
            {
                underlyingDeserializer.Deserialize(bytes, startMessage, writePosition - startMessage, messageHandler);
            }
        }

        /// <summary>
        /// Serializes the message and hands back that plain binary encoding through
        /// serializedMessage for caching. It then rewinds the writer so the frame is written from
        /// its start.
        /// </summary>
        internal static Message.CachedSerializedBytes Frame(MemoryStreamWriter writer, Message message, MessageSerializationAndDeserialization serializer, out Message.CachedSerializedBytes serializedMessage)
        {
            serializer.Serialize(message, writer);
            serializedMessage = new Message.CachedSerializedBytes( writer.GetBytes() );
            writer.SetPosition(0);
            return Frame(writer, serializedMessage);
        }

        /// <summary>
        /// Writes 0x00, the base64 of the payload, then 0xFF. A full three-byte group gives four
        /// characters; a final group of two bytes gets one '=' and a group of one byte gets two.
        /// For example, "Ma" gives T, W, E and '=', since 'a' is 0x61 and (0x61 &amp; 0xf) &lt;&lt;
        /// 2 is 4, the index of 'E'.
        /// </summary>
        internal static Message.CachedSerializedBytes Frame(MemoryStreamWriter writer, Message.CachedSerializedBytes serializedMessage)
        {
            writer.Write((byte)0x00);

            int end = serializedMessage.Start + serializedMessage.Count;

            //base64encoding.
            byte[] bytes = serializedMessage.Array;
            for (int i = serializedMessage.Start; i < end; i++)
            {
                bool hasExtraBytes = false;
                bool has1Byte = false;

                byte first = bytes[i];
                byte second;
                byte third;
                if (++i < end)
                {
                    second = bytes[i];
                    if (++i < end)
                    {
                        third = bytes[i];
                    }
                    else
                    {
                        has1Byte = true;
                        third = 0;
                    }
                }
                else
                {
                    hasExtraBytes = has1Byte = true;
                    second = third = 0;
                }

                int index0 = first >> 2;
                int index1 = ((first & 0x3) << 4) | (second >> 4);
                int index2 = ((second & 0xf) << 2) | (third >> 6);
                int index3 = (third & 0x3f);

                if (hasExtraBytes) index2 = index3 = 64;
                else if (has1Byte) index3 = 64;

                writer.Write(codex[index0]);
                writer.Write(codex[index1]);
                writer.Write(codex[index2]);
                writer.Write(codex[index3]);
            }

            writer.Write((byte)0xff);

            byte[] output = writer.GetBytes();

            // The frame runs from offset 0 for writer.identifier552 bytes of the returned array.
            return new Message.CachedSerializedBytes(output, 0, (int)writer.identifier552);
        }
    }

    internal class RFC6544Deserializer : MessageDeserializer
    {
        /// <summary>
        /// The current frame's masking key and the position within it. Both survive between calls,
        /// so a payload split across reads is unmasked with the right key bytes.
        /// </summary>
        byte[] mask = new byte[4];
        int maskIndex = 0;

        private MessageDeserializer underlyingDeserializer;

        /// <summary>
        /// Payload bytes of the current frame still to come. Zero means the next bytes start a new
        /// header.
        /// </summary>
        int expectedBytes;

        /// <summary>
        /// Non-null while a ping's payload is being copied into the pong to send back.
        /// </summary>
        System.IO.MemoryStream pingReply;
        public RFC6544Deserializer(MessageDeserializer underlyingDeserializer)
        {
            this.underlyingDeserializer = underlyingDeserializer;
        }

        //optimisation opportunity - we can reuse our read/write buffers, with a memory stream
        System.IO.MemoryStream leftover;
        public override void Deserialize(byte[] buffer, int start, int count, identifier564 messageHandler)
        {
            //incremental mode: our messages got cut in half - store the leftovers:
            if (this.leftover != null)
            {
                this.leftover.Write(buffer, start, count);
                buffer = leftover.ToArray();
                this.leftover = null;
                start = 0;
                count = buffer.Length;
            }

            int end = start + count;


            while (count > 0)
            {
                if (expectedBytes == 0)
                {
                    if (count >= 2 + 4)//try to read the header, need at least 6 bytes.
                    {
                        // Bit 0x80 of the second byte marks a masked payload. The low four bits of
                        // the first byte are the opcode, and the low seven bits of the second byte
                        // are the length, or 126/127 for an extended length.
                        var maskFound = (buffer[start + 1] & 0x80) != 0;
                        var opcode = (byte)(buffer[start + 0] & 0x0f);
                        switch (opcode)
                        {
                            case 0://Fragmented data
                            case 1://String
                            case 2:
                                var length = (int)(buffer[start + 1] & 127);
                                var dataOffset = start + 2;
                                if (length == 126 || length == 127)
                                {
                                    if (length == 126 && count >= 2 + 2 + 4)
                                    {
                                        // The extended length is in network order and is reversed
                                        // in place so BitConverter can read it; the bytes 0x01
                                        // 0x2C become 300.
                                        Array.Reverse(buffer, start + 2, 2);
                                        length = BitConverter.ToUInt16(buffer, start + 2);
                                        dataOffset = start + 4;
                                    }
                                    else if (length == 127 && count >= 2 + 8 + 4)
                                    {
                                        Array.Reverse(buffer, start + 2, 8);
                                        var longLength = BitConverter.ToUInt64(buffer, start + 2);
                                        if (longLength > (ulong)int.MaxValue)
                                            throw new ApplicationException("Websocket frame length out of range: " + longLength);
                                        length = (int)longLength;
                                        dataOffset = start + 10;
                                    }
                                    else
                                    {
                                        // There are not yet enough bytes for the extended length,
                                        // so the whole unparsed header is saved for the next read.
                                        this.leftover = new System.IO.MemoryStream(count);
                                        leftover.Write(buffer, start, count);
                                        return;
                                    }
                                }

                                //Build a ping reply
                                if (this.pingReply != null)
                                {
                                    //set the pong end frame stuff: length + mask bit
                                    var pongInfo = (byte)(buffer[start + 1] & 127);
                                    // Only lengths up to 125 are echoed. A ping with an extended
                                    // length throws, and the caller drops the connection.
                                    if (pongInfo > 125)
                                        throw new ApplicationException("Websocket control frame payload too large: " + length);
                                    pingReply.WriteByte(pongInfo);

                                    //set the extended length...
                                    if (pongInfo == 126)
                                        pingReply.Write(buffer, start + 2, 2);
                                    else if (pongInfo == 127)
                                        pingReply.Write(buffer, start + 2, 8);

                                }

                                // The four key bytes follow the length field, and the payload
                                // starts right after them. Without a mask, the payload starts at
                                // dataOffset.
                                if (maskFound)
                                {
                                    Array.Copy(buffer, dataOffset, this.mask, 0, 4);
                                    start = dataOffset + 4;
                                }
                                else
                                {
                                    start = dataOffset;
                                }
                                count = end - start;

                                // maskIndex restarts at zero for each frame, so the first payload
                                // byte is XORed with the key's first byte.
                                this.expectedBytes = length;
                                this.maskIndex = 0;

                                break;//go on to the data below, so that an empty ping is answered at once
                            case 8://We've been asked to disconnect
                                // A close frame disconnects at once, and any bytes after it in
                                // this read are not processed.
                                messageHandler.Disconnect();
                                return;
                            case 9: //We've recieved a PING, need to response with a PONG
                                // The pong starts with 0x8A. Jumping to case 0 parses the ping's
                                // length and mask just as for a data frame, with pingReply set so
                                // the length byte is copied.
                                this.pingReply = new System.IO.MemoryStream();
                                pingReply.WriteByte(0x8A);//final fragment + pong
                                goto case 0;
                            default:
                                throw new ApplicationException("Unkown websocket opcode: " + opcode);
                        }
                    }
                    else
                    {
                        // With fewer than six bytes the header cannot be read yet, so all of them
                        // are kept for the next read.
                        leftover = new System.IO.MemoryStream(count);
                        leftover.Write(buffer, start, count);
                        return;
                    }
                }
                // Only the current frame's bytes are taken here; anything after dataEnd belongs to
                // the next frame and is handled on the next pass. For example, with the key 01 02
                // 03 04 and maskIndex 0, the payload 61 62 63 64 65 unmasks to 60 60 60 60 64.
                // maskIndex ends at 5, so the next read continues with key byte 02.
                var dataEnd = Math.Min(end, start + this.expectedBytes);

                //deframe those messages
                for (int i = start; i < dataEnd; i++)
                    buffer[i] = (byte)(buffer[i] ^ mask[maskIndex++ % 4]);

                int read = dataEnd - start;
                this.expectedBytes -= read;

                if (this.pingReply != null)
                {
                    if (this.expectedBytes == 0)
                    {
                        pingReply.Write(buffer, start, read);
                        messageHandler.SendBytes(pingReply.ToArray());
                        this.pingReply = null;
                    }
                    else
                    {
                        pingReply.Write(buffer, start, count);
                    }
                }
                else
                {
                    // Payload reaches the underlying deserializer piece by piece as it arrives, so
                    // a frame split over reads is delivered in several calls.
                    underlyingDeserializer.Deserialize(buffer, start, read, messageHandler);
                }

                start = dataEnd;
                count = end - start;
            }
        }

        /// <summary>
        /// The ten spare bytes in front of the payload hold the largest header, 2 bytes plus an
        /// 8-byte length. frame() can therefore write the header in place without moving the
        /// payload.
        /// </summary>
        static byte[] websocketPadding = new byte[10];

        //does require the serializer to not use the first 10 bytes of the writer
        internal static Message.CachedSerializedBytes Frame(MemoryStreamWriter writer, Message message, MessageSerializationAndDeserialization serializer, out Message.CachedSerializedBytes serializedMessage)
        {
            writer.Write(websocketPadding);
            serializer.Serialize(message, writer);
            var resultBytes = writer.GetBytes();
            // The payload starts after the ten-byte padding. The cached binary form is therefore a
            // slice of the same array the frame uses.
            var resultLen = (int)(writer.identifier552 - websocketPadding.Length);
            serializedMessage = new Message.CachedSerializedBytes(resultBytes, 10, resultLen);
            return frame(resultBytes, resultLen);
        }

        internal static Message.CachedSerializedBytes Frame(MemoryStreamWriter writer, Message.CachedSerializedBytes serializedMessage)
        {
            writer.Write(websocketPadding);
            writer.Write(serializedMessage.Array, serializedMessage.Start, serializedMessage.Count);
            return frame(writer.GetBytes(), serializedMessage.Count);
        }

        /// <summary>
        /// Places the header directly in front of the payload at offset 10, using only as much
        /// padding as needed; 0x82 marks a final binary frame. A 100-byte payload gets header bytes
        /// at 8 and 9, giving start 8 and count 102. A 300-byte payload uses 126 plus two length
        /// bytes at 6 to 9, giving start 6 and count 304.
        /// </summary>
        private static Message.CachedSerializedBytes frame(byte[] bytes, int bytesWritten)
        {
            if (bytesWritten < 126)
            {
                bytes[8] = 0x82;
                bytes[9] = (byte)bytesWritten;

                return new Message.CachedSerializedBytes(bytes, 8, bytesWritten + 2);
            }

            byte[] resultLength;
            // The test is < ushort.MaxValue, so a payload of exactly 65535 bytes already takes the
            // 8-byte length form.
            if (bytesWritten < ushort.MaxValue)
            {
                resultLength = EndianBitConverter.GetBytes((ushort)bytesWritten);
                bytes[6] = 0x82;
                bytes[7] = 126;
                bytes[8] = resultLength[0];
                bytes[9] = resultLength[1];
                return new Message.CachedSerializedBytes(bytes, 6, bytesWritten + 4);
            }
            resultLength = EndianBitConverter.GetBytes((ulong)bytesWritten);
            bytes[0] = 0x82;
            bytes[1] = 127;
            Array.Copy(resultLength, 0, bytes, 2, 8);

            return new Message.CachedSerializedBytes(bytes, 0, (bytesWritten + 10));
        }
    }
}
