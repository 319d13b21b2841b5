/*
 * Turns on TCP keep-alive for a socket through IOControl. The first call builds and caches a
 * 12-byte block of three unsigned ints: on flag 1, time 10000 and interval 3000, in milliseconds.
 */
using System;

using System.Net.Sockets;

namespace PlayerIOClient.Internal {
internal class SocketKeepAlive
{
static byte[] keepAliveValues;
static SocketKeepAlive()
{
}
public static void SetKeepAlive(Socket socket)
{
if (keepAliveValues == null) {
byte[] bOn = BitConverter.GetBytes((uint)1);
byte[] bTime = BitConverter.GetBytes((uint)10000);
byte[] bInterval = BitConverter.GetBytes((uint)3000);
// The block is always little-endian, so on a big-endian host the bytes of each value are written
// in reverse.
if (BitConverter.IsLittleEndian)
keepAliveValues = new byte[] {bOn[0], bOn[1], bOn[2], bOn[3], bTime[0], bTime[1], bTime[2], bTime[3], bInterval[0], bInterval[1], bInterval[2], bInterval[3]};
else
keepAliveValues = new byte[] {bOn[3], bOn[2], bOn[1], bOn[0], bTime[3], bTime[2], bTime[1], bTime[0], bInterval[3], bInterval[2], bInterval[1], bInterval[0]};
}
try {
socket.IOControl(IOControlCode.KeepAliveValues, keepAliveValues, null);
} catch (Exception e) when (e is NotImplementedException || e is PlatformNotSupportedException) {
// Keep alive isn't implemented in MONO, nor outside Windows on .NET. Might aswell catch the exception
}
}
}
}
