namespace PlayerIOClient
{
    /// <summary>
    /// A generic void callback.
    /// </summary>
    public delegate void Callback();
    /// <summary>
    /// A generic void callback that takes the callback type as the parameter.
    /// </summary>
    /// <typeparam name="T">The parameter type.</typeparam>
    /// <param name="value">The value to pass.</param>
    public delegate void Callback<T>(T value);
}
