/*
 * Writes bytes into a growable in-memory stream through the identifier551 base, whose
 * Write(byte[]) overload forwards to the offset-and-count form. identifier552 reports the current
 * stream position.
 */
using System;



using PlayerIOClient;

using System.IO;

namespace PlayerIOClient.Internal {
internal abstract class identifier551 {
	public abstract long identifier552 { get; }
	public abstract void Write(byte value);
	public abstract void Write(byte[] bytes, int offset, int count);
	public void Write(byte[] bytes)
	{
		Write(bytes, 0, bytes.Length);
	}
}
internal class MemoryStreamWriter : identifier551, IDisposable {
	private MemoryStream stream;
 
	public override long identifier552 { get { return stream.Position; } }
	public void SetPosition(int position)
	{
		// Moving the position back makes later writes overwrite earlier bytes instead of
		// appending.
		stream.Position = position;		
	}

	public MemoryStreamWriter()
		: base()
	{
		stream = new MemoryStream(128);
	}

	public byte[] GetBytes() 
	{
		stream.Flush();
		// ToArray copies every byte written so far, whatever the current position.
		return stream.ToArray();
	}
	public override void Write(byte value)
	{
		stream.WriteByte(value);
	}

	public override void Write(byte[] bytes, int offset, int count)
	{
		stream.Write(bytes, offset, count);
	}

	public void Dispose()
	{
		stream.Dispose();
	}
}
}
