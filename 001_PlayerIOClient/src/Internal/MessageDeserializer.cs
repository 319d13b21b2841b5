/*
 * Declares one abstract Deserialize over a byte range and a messageHandler.
 */
using PlayerIOClient;

namespace PlayerIOClient.Internal {
internal abstract class MessageDeserializer {
	public abstract void Deserialize(byte[] bytes, int start, int count, identifier564 messageHandler);
}
}
