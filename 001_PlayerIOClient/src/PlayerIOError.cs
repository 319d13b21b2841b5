/*
 * Exception types for failed requests: each carries an ErrorCode, and the registration variant
 * adds one message per form field.
 */
using System;


namespace PlayerIOClient
{
    public class PlayerIOError : Exception
    {
        public ErrorCode ErrorCode { get; private set; }
        
        /// <summary>
        /// The message is prefixed with the code's name, e.g. GeneralError with "x" gives
        /// "GeneralError; x".
        /// </summary>
        public PlayerIOError(ErrorCode errorCode, string message)
            : base(errorCode + "; " + message)
        {
            ErrorCode = errorCode;
        }
    }
    
    
    public class PlayerIORegistrationError : PlayerIOError
    {
        public string UsernameError { get; private set; }
        public string PasswordError { get; private set; }
        public string EmailError { get; private set; }
        public string CaptchaError { get; private set; }
        
        /// <summary>
        /// The field messages are stored as given, so any of them may be null.
        /// </summary>
        public PlayerIORegistrationError(ErrorCode errorCode, string message, string usernameError, string passwordError, string emailError, string captchaError)
            : base(errorCode, message)
        {
            UsernameError = usernameError;
            PasswordError = passwordError;
            EmailError = emailError;
            CaptchaError = captchaError;
        }
    }
}
