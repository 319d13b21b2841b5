/*
 * Parses an HTTP request header as bytes arrive. AddBytes reads the request line into Resource,
 * then header lines into Headers, and returns true once the blank line ending the headers is
 * reached. Incomplete input is saved in leftover and put in front of the next call's bytes, so
 * callers keep feeding chunks until it returns true.
 */
using System;

using System.Collections.Generic;

using System.IO;

using System.Text;

namespace PlayerIOClient.Internal {
// Represents an HTTP request
internal class HttpRequest
{
private bool done = false;
public string Resource;
public Dictionary<string, string> Headers = new Dictionary<string, string>();
public MemoryStream Body = null;
private int state = 0;
private MemoryStream leftover = null;
public bool AddBytes(byte[] buffer, int start, int count)
{
if (leftover != null) { 
leftover.Write(buffer, start, count);
buffer = leftover.ToArray();
start = 0;
count = buffer.Length;
}
while (!done)
switch (state) {
case 0: // Grab the request URL
string requestLine = readline(buffer, ref start, ref count);
if (requestLine == null) {
leftover = new MemoryStream(count);
leftover.Write(buffer, start, count);
return false;
}
string[] requestParts = requestLine.Split(' ');
// For "GET /chat HTTP/1.1" the second space-separated part gives a Resource of "/chat"; a line
// with no space gives an empty Resource.
Resource = requestParts.Length > 1 ? requestParts[1] : "";
state = 1;
break;
case 1: // Grab all headers
string line = readline(buffer, ref start, ref count);
if (line == null) {
leftover = new MemoryStream(count);
leftover.Write(buffer, start, count);
return false;
}
if (line == "")
state = 2; // No more headers found
else {
int idx = line.IndexOf(":");
if (idx >= 0)
Headers[line.Substring(0,idx).ToLower()] = line.Substring(idx+1).TrimStart(' ', '\t');
}
break;
case 2: // Grab the body
if (Headers.ContainsKey("sec-websocket-key1")) {
// Special WebSocket hack, needed for Chrome for some reason
if (count >= 8) {
// Body holds exactly the eight bytes after the headers and is set to position zero for reading.
Body = new MemoryStream(8);
Body.Write(buffer, start, 8);
Body.Position = 0;
return true;
} else {
leftover = new MemoryStream(count);
leftover.Write(buffer, start, count);
return false;
}
} else
return true;
}
return done;
}
private string readline(byte[] buffer, ref int start, ref int count)
{
// Returns the text before the next CRLF, moving start past the LF and shrinking count. If no CRLF
// is in range it returns null and leaves both unchanged.
int last = start + count;
for (int i = start + 1; i < last; i++) {
if (buffer[i - 1] == '\r' && buffer[i] == '\n') {
string text = Encoding.UTF8.GetString(buffer, start, (i - start) - 1);
start = i + 1;
count = last - start;
return text;
}
}
return null;
}
}
}
