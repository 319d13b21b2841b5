using System;



using PlayerIOClient;

using System.IO;

namespace PlayerIOClient.Internal {
internal class MemoryStreamWriter : identifier551, IDisposable {
	private MemoryStream stream;
 
	/// <summary>
	/// Reports the write position. SetPosition can move it back so later writes overwrite earlier
	/// bytes.
	/// </summary>
	public override long identifier552 { get { return stream.Position; } }
	public void SetPosition(int position)
	{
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
		// ToArray returns every written byte, whatever the current Position.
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
