namespace PlayerIOClient
{
    /// <summary>
    /// The event interface for a message received.
    /// </summary>
    public delegate void MessageReceivedEventHandler(object sender, Message e);

    /// <summary>
    /// The event interface for a game disconnect.
    /// </summary>
    public delegate void DisconnectEventHandler(object sender, string message);
}
