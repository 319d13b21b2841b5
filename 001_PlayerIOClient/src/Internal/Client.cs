/*
 * Declares a delegate type that builds a Client from game, token, user, branding and partner
 * settings.
 */
namespace PlayerIOClient.Internal {
	internal delegate Client identifier525(string gameId, string gameFSRedirectMap, string token, string connectUserId, bool showBranding, string partnerId);
}
