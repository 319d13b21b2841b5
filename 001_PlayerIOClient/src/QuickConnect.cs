/*
 * Abstract set of login, registration, captcha and password-recovery calls. Each abstract method
 * takes a success callback and an error callback. The concrete overloads only fill in arguments
 * and forward: they pass null when no error callback is given, or they drop playerInsightSegments.
 * QuickConnectImpl supplies the real behaviour by forwarding each call to a channel.
 */
using PlayerIOClient.Internal;


namespace PlayerIOClient
{
    public abstract class QuickConnect
    {
        public abstract void SimpleConnect(string gameId, string usernameOrEmail, string password, Callback<Client> successCallback, Callback<PlayerIOError> errorCallback);
        
        
        /// <summary>
        /// Passes null as errorCallback; the implementation decides what then happens on failure.
        /// </summary>
        public void SimpleConnect(string gameId, string usernameOrEmail, string password, Callback<Client> successCallback)
        {
            SimpleConnect(gameId, usernameOrEmail, password, successCallback, null);
        }


        /// <summary>
        /// The overloads with playerInsightSegments take the argument the game passes; no message
        /// carries it, so it is ignored.
        /// </summary>
        public void SimpleConnect(string gameId, string usernameOrEmail, string password, string[] playerInsightSegments, Callback<Client> successCallback, Callback<PlayerIOError> errorCallback)
        {
            SimpleConnect(gameId, usernameOrEmail, password, successCallback, errorCallback);
        }
        
        
        public abstract void SimpleGetCaptcha(string gameId, int width, int height, Callback<SimpleGetCaptchaOutput> successCallback, Callback<PlayerIOError> errorCallback);
        
        
        public void SimpleGetCaptcha(string gameId, int width, int height, Callback<SimpleGetCaptchaOutput> successCallback)
        {
            SimpleGetCaptcha(gameId, width, height, successCallback, null);
        }
        
        
        /// <summary>
        /// Unlike the other calls, failures arrive as PlayerIORegistrationError, so per-field
        /// messages are available.
        /// </summary>
        public abstract void SimpleRegister(string gameId, string username, string password, string email, string captchaKey, string captchaValue, System.Collections.Generic.Dictionary<string, string> extraData, string partnerId, Callback<Client> successCallback, Callback<PlayerIORegistrationError> errorCallback);
        
        
        public void SimpleRegister(string gameId, string username, string password, string email, string captchaKey, string captchaValue, System.Collections.Generic.Dictionary<string, string> extraData, string partnerId, Callback<Client> successCallback)
        {
            SimpleRegister(gameId, username, password, email, captchaKey, captchaValue, extraData, partnerId, successCallback, null);
        }


        /// <summary>
        /// Same as the full overload; playerInsightSegments is dropped, as in SimpleConnect above.
        /// </summary>
        public void SimpleRegister(string gameId, string username, string password, string email, string captchaKey, string captchaValue, System.Collections.Generic.Dictionary<string, string> extraData, string partnerId, string[] playerInsightSegments, Callback<Client> successCallback, Callback<PlayerIORegistrationError> errorCallback)
        {
            SimpleRegister(gameId, username, password, email, captchaKey, captchaValue, extraData, partnerId, successCallback, errorCallback);
        }
        
        
        /// <summary>
        /// Success carries no value, so the success callback takes no argument.
        /// </summary>
        public abstract void SimpleRecoverPassword(string gameId, string usernameOrEmail, Callback successCallback, Callback<PlayerIOError> errorCallback);
        

        public void SimpleRecoverPassword(string gameId, string usernameOrEmail, Callback successCallback)
        {
            SimpleRecoverPassword(gameId, usernameOrEmail, successCallback, null);
        }
        
        
        public abstract void FacebookOAuthConnect(string gameId, string access_token, string partnerId, Callback<Client> successCallback, Callback<PlayerIOError> errorCallback);
        
        
        public void FacebookOAuthConnect(string gameId, string access_token, string partnerId, Callback<Client> successCallback)
        {
            FacebookOAuthConnect(gameId, access_token, partnerId, successCallback, null);
        }
        
        
        /// <summary>
        /// The implementation passes no partner id to the client it builds.
        /// </summary>
        public abstract void KongregateConnect(string gameId, string userId, string gameAuthToken, Callback<Client> successCallback, Callback<PlayerIOError> errorCallback);
        
        
        public void KongregateConnect(string gameId, string userId, string gameAuthToken, Callback<Client> successCallback)
        {
            KongregateConnect(gameId, userId, gameAuthToken, successCallback, null);
        }


        /// <summary>
        /// playerInsightSegments is dropped, like in the other overloads that take it.
        /// </summary>
        public void KongregateConnect(string gameId, string userId, string gameAuthToken, string[] playerInsightSegments, Callback<Client> successCallback, Callback<PlayerIOError> errorCallback)
        {
            KongregateConnect(gameId, userId, gameAuthToken, successCallback, errorCallback);
        }
        
        
    }
}
