namespace PlayerIOClient
{
    /// <summary>
    /// Error codes of PlayerIOError. The numbers go over the wire as the error message's int32
    /// (identifier18, identifier59) and in a failed "playerio.joinresult".
    /// </summary>
    public enum ErrorCode
    {
        GeneralError = 0,
        InternalError = 1,
        CircularReference = 2,
        UnknownUser = 3,
        InvalidPassword = 4,
        InvalidRegistrationData = 5,
    }
}
