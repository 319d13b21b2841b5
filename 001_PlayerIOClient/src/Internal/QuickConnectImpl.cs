/*
 * Implements the QuickConnect login and registration calls by forwarding each to the channel and,
 * on success, turning the result into a Client through the createClient factory given at
 * construction. The factory receives the game id followed by five fields of the result, which
 * PlayerIO's factory takes as redirect map, token, user id, branding flag and partner id. Captcha
 * requests produce a SimpleGetCaptchaOutput instead, and password recovery passes the caller's
 * callbacks straight through.
 */
using System.Collections.Generic;


namespace PlayerIOClient.Internal
{
    internal class QuickConnectImpl : QuickConnect
    {
        
        identifier5 channel;
        /// <summary>
        /// Builds the Client after a successful login; the factory PlayerIO supplies gives each
        /// client its own fresh channel.
        /// </summary>
        identifier525 createClient;

        public QuickConnectImpl(identifier5 channel, identifier525 createClient)
        {
            this.channel = channel;
            this.createClient = createClient;
        }
        
        
        public override void SimpleConnect(string gameId, string usernameOrEmail, string password, Callback<Client> successCallback, Callback<PlayerIOError> errorCallback)
        {
            // With a null successCallback the request still runs, but no Client is built.
            channel.SimpleConnect(gameId, usernameOrEmail, password, delegate(identifier5.identifier26 result)
                {
                    if (successCallback != null)
                        successCallback(createClient(gameId, result.identifier30, result.identifier27, result.identifier28, result.identifier29, result.identifier31));
                },
                errorCallback);
        }
        
        
        public override void SimpleGetCaptcha(string gameId, int width, int height, Callback<SimpleGetCaptchaOutput> successCallback, Callback<PlayerIOError> errorCallback)
        {
            channel.SimpleGetCaptcha(gameId, width, height, delegate(identifier5.identifier37 result)
                {
                    if (successCallback != null)
                        successCallback(new SimpleGetCaptchaOutput(result.identifier38, result.identifier39));
                },
                errorCallback);
        }
        
        
        /// <summary>
        /// Failures go to a PlayerIORegistrationError callback, so the caller can get per-field
        /// messages.
        /// </summary>
        public override void SimpleRegister(string gameId, string username, string password, string email, string captchaKey, string captchaValue, Dictionary<string, string> extraData, string partnerId, Callback<Client> successCallback, Callback<PlayerIORegistrationError> errorCallback)
        {
            channel.SimpleRegister(gameId, username, password, email, captchaKey, captchaValue, extraData, partnerId, delegate(identifier5.identifier53 result)
                {
                    if(successCallback != null)
                        successCallback(createClient(gameId, result.identifier57, result.identifier54, result.identifier55, result.identifier56, result.identifier58));
                },
                errorCallback);
        }
        
        
        /// <summary>
        /// Success carries no result to convert, so both callbacks go to the channel unchanged.
        /// </summary>
        public override void SimpleRecoverPassword(string gameId, string usernameOrEmail, Callback successCallback, Callback<PlayerIOError> errorCallback)
        {
            channel.SimpleRecoverPassword(gameId, usernameOrEmail, successCallback, errorCallback);
        }
        
        
        public override void FacebookOAuthConnect(string gameId, string access_token, string partnerId, Callback<Client> successCallback, Callback<PlayerIOError> errorCallback)
        {
            channel.FacebookOAuthConnect(gameId, access_token, partnerId, delegate(identifier5.identifier86 result)
                {
                    if (successCallback != null)
                        successCallback(createClient(gameId, result.identifier90, result.identifier87, result.identifier88, result.identifier89, result.identifier92));
                },
                errorCallback);
        }
        
        
        public override void KongregateConnect(string gameId, string userId, string gameAuthToken, Callback<Client> successCallback, Callback<PlayerIOError> errorCallback)
        {
            // Unlike the other connect calls, the factory's partner-id slot gets null here.
            channel.KongregateConnect(gameId, userId, gameAuthToken, delegate(identifier5.identifier76 result)
                {
                    if (successCallback != null)
                        successCallback(createClient(gameId, result.identifier80, result.identifier77, result.identifier78, result.identifier79, null));
                },
                errorCallback);
        }
    }
}
