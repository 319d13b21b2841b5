/*
 * Static entry point that hands out channels and connected clients. UnityInit must run first,
 * because GetChannel throws while no owner is set, and every GetChannel call builds a new channel.
 * Connect uses one channel for both the request and the client it produces. QuickConnect is
 * created once, and each client it builds gets a further channel. CalcAuth makes a time-stamped
 * HMAC string from a user id and a shared secret.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using PlayerIOClient.Internal;
using UnityEngine;

namespace PlayerIOClient
{
	public static class PlayerIO
	{
		/// <summary>
		/// Client backed by one channel; the full constructor also sets the token on that channel
		/// and registers the redirect map for its game id.
		/// </summary>
		public class ClientImpl : Client
		{
		    private identifier5 channel;
		    private string connectUserId, gameId;
		    private bool showBranding;
            private string partnerId;

            
            public override string ConnectUserId { get { return connectUserId; } }
		    public override bool ShowBranding { get { return showBranding; } }
		    
			/// <summary>
			/// A connected PlayerIO client
			/// </summary>
            internal ClientImpl(identifier5 channel, string gameId, string gameFSRedirectMap, string token, string connectUserId, bool showBranding, string partnerId)
			{
			    identifier476.SetMap(gameId, gameFSRedirectMap);
			    
			    // The token is set on the same channel that CreateMultiplayer and CreateGameFS
			    // later hand to their services.
			    channel.SetToken(token);
			    this.channel = channel;
			    this.gameId = gameId;
			    this.connectUserId = connectUserId;
			    this.showBranding = showBranding;
                this.partnerId = partnerId;
			}

			/// <summary>
			/// Lighter constructor: it sets no token and registers no redirect map, and it leaves
			/// showBranding false and partnerId null.
			/// </summary>
			public ClientImpl(identifier5 channel, string gameId, string connectUserId)
			{
			    this.channel = channel;
			    this.gameId = gameId;
			    this.connectUserId = connectUserId;
			}

            protected override Multiplayer CreateMultiplayer()
            {
                return new MultiplayerImpl(channel);
            }
		    
		    protected override GameFS CreateGameFS()
		    {
		        return new identifier476(channel, gameId);
		    }
		}

        /// <summary>
        /// Built on the first read of QuickConnect and kept for the rest of the process.
        /// </summary>
        private static QuickConnect quickConnect;

        private static identifier525 createClient;

        public static void UnityInit(MonoBehaviour owner)
        {
            PlayerIO.owner = owner;
        }

	    /// <summary>
	    /// GetChannel only tests this for null; UnityInit sets it.
	    /// </summary>
	    internal static MonoBehaviour owner = null;


	    internal static identifier5 GetChannel()
	    {
	        // Connect and QuickConnect both reach this check, so a missing UnityInit fails on
	        // their first call.
	        if (owner == null)
	            throw new PlayerIOError(ErrorCode.GeneralError, "Please call PlayerIO.UnityInit() before attempting to use any of the other methods");

	        // PLAYERIO_API (for example http://127.0.0.1:8180/api) points the channel at another API.
	        string url = Environment.GetEnvironmentVariable("PLAYERIO_API");
	        return new identifier5.identifier413(string.IsNullOrEmpty(url) ? "https://api.playerio.com/api" : url);
	    }



	    public static QuickConnect QuickConnect
		{
			// The factory calls GetChannel again, so each client from QuickConnect gets a channel
			// separate from the one QuickConnect sends its requests on.
			get { return quickConnect ?? (quickConnect = new QuickConnectImpl(GetChannel(), (gameId, gameFSRedirectMap, token, connectUserId, showBranding, partnerId) => new ClientImpl(GetChannel(), gameId, gameFSRedirectMap, token, connectUserId, showBranding, partnerId))); }
		}

		/// <summary>
		/// Calculates an auth string from the user id and the shared secret
		/// </summary>
		public static string CalcAuth(string userId, string sharedSecret)
		{
			// Seconds since the Unix epoch in UTC, truncated to an int.
			int intTime = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;

            // Signs "time:userId" with HMAC-SHA1 keyed by the UTF-8 secret; e.g. time 1000 and
            // user "u" sign "1000:u" and return "1000:" followed by 40 lowercase hex digits.
            return intTime + ":" + toHexString(new HMACSHA1(Encoding.UTF8.GetBytes(sharedSecret)).ComputeHash(Encoding.UTF8.GetBytes(intTime + ":" + userId)));
		}

        private static string toHexString(byte[] bytes)
        {
            // BitConverter gives "0A-FF"; removing the dashes and lowering the case yields "0aff".
            return BitConverter.ToString(bytes).Replace("-", "").ToLowerInvariant();
        }

		public static void Connect(string gameId, string connectionId, string userId, string auth, string partnerId, Callback<Client> successCallback)
		{
			// Same as the full overload, with no error callback.
			Connect(gameId, connectionId, userId, auth, partnerId, successCallback, null);
		}

		/// <summary>
		/// The same connect with the segments argument the game passes; no message carries it, so it is ignored.
		/// </summary>
		public static void Connect(string gameId, string connectionId, string userId, string auth, string partnerId, string[] playerInsightSegments, Callback<Client> successCallback, Callback<PlayerIOError> errorCallback)
		{
			Connect(gameId, connectionId, userId, auth, partnerId, successCallback, errorCallback);
		}

		/// <summary>
		/// Connects to the game with the given connection and user
		/// </summary>
		public static void Connect(string gameId, string connectionId, string userId, string auth, string partnerId, Callback<Client> successCallback, Callback<PlayerIOError> errorCallback)
		{
		    identifier5 channel = GetChannel();
            
		    channel.Connect(gameId, connectionId, userId, auth, partnerId, (identifier5.identifier12 result) => {

		        // Built before successCallback is checked, so the token and redirect map are
		        // registered even when no callback receives the client.
		        Client client = new ClientImpl(channel, gameId, result.identifier16, result.identifier13, result.identifier14, result.identifier15, result.identifier17);
				if (successCallback != null)
					successCallback(client);
		    }, errorCallback);
        }
	}
}
