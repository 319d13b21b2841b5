/*
 * Keeps a stack of equal-sized byte arrays for reuse. The constructor fills it with bufferCount
 * arrays, CheckoutBuffer pops one (first pushing growSize fresh arrays whenever the stack is
 * empty), and ReturnBuffer pushes an array back. The checkout and checkin counts, together with
 * buffersCreated, feed the Status and AllHome reports.
 */
using System;

using System.Collections.Generic;


namespace PlayerIOClient.Internal {
internal class BufferPool {
private bool isDebugEnabled = false;
private int buffersCreated = 0;
private readonly int growSize;
private readonly int bytesPerBuffer;
private void logDebug(string message)
{
}
private void logDebug(string message, Exception e)
{
}
public string Status {
get {
lock (this) {
return id + "   -> Created: " + buffersCreated + ", BuffersHome: " + bufferStack.Count + ",  Checkouts: " + checkout + ", Checkins: " + checkin;
}
}
}
public bool AllHome {
get {
// True only when every created array is back on the stack and each checkout has a matching
// checkin.
return buffersCreated == bufferStack.Count && checkout == checkin;
}
}
public BufferPool(int bytesPerBuffer, int bufferCount, int growSize, string id)
: this(bytesPerBuffer, bufferCount, growSize)
{
// This runs after the chained constructor, so the initial-allocation debug message still shows the
// generated Guid id.
this.id = id;
}
private string id = Guid.NewGuid().ToString();
private Stack<byte[]> bufferStack = new Stack<byte[]>();
private int checkout = 0;
private int checkin = 0;
public BufferPool(int bytesPerBuffer, int bufferCount, int growSize)
{
this.growSize = growSize;
this.bytesPerBuffer = bytesPerBuffer;
if (isDebugEnabled)
logDebug(id + " Initial allocation of " + bufferCount + " buffers of size " + bytesPerBuffer);
for (int i = 0; i < bufferCount; i++) {
bufferStack.Push(new byte[bytesPerBuffer]);
buffersCreated++;
}
}
public byte[] CheckoutBuffer()
{
lock (this) {
checkout++;
// With a growSize of zero nothing is pushed here, and Pop on the empty stack throws
// InvalidOperationException.
if (bufferStack.Count < 1) {
if (isDebugEnabled)
logDebug(id + " Allocating " + growSize + " more buffers of size " + bytesPerBuffer + ". Status: (AllHome: " + AllHome + ") " + Status);
for (int i = 0; i < growSize; i++) {
bufferStack.Push(new byte[bytesPerBuffer]);
buffersCreated++;
}
}
return bufferStack.Pop();
}
}
public void ReturnBuffer(byte[] buffers)
{
lock (this) {
checkin++;
bufferStack.Push(buffers);
}
}
}
}
