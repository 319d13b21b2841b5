using System;
using System.Collections.Generic;

namespace PlayerIOClient
{
	/// <summary>Access the GameFS implemented for a given game.<br/>
	/// <br/>
	/// This class provides means to construct urls to the files stored for the game.
	/// Paths must start with a slash, like: /test.txt<br/>
	/// </summary>
	public abstract class GameFS
	{
		/// <summary>Get a url pointing to a file in GameFS</summary>
		/// <param name="path">the path of the file, like "/mymap.txt"</param>
		public string GetUrl(string path)
		{
			// The short form always builds a non-secure address.
			return GetUrl(path, false);
		}

		/// <summary>Get a url pointing to a file in GameFS</summary>
		/// <param name="path">the path of the file, like "/mymap.txt"</param>
		/// <param name="secure">Whether to use a secure url</param>
		public abstract string GetUrl(string path, bool secure);
	}
}
namespace PlayerIOClient.Internal
{
	class identifier476 : GameFS
	{
		/// <summary>
		/// The game id given here selects both the redirect map and the default address.
		/// </summary>
		public identifier476(identifier5 channel, string gameId)
		{
			this.channel = channel;
			this.gameId = gameId;
		}

		public override string GetUrl(string path, bool secure)
		{
			// Runs before any map lookup, so a path without a leading slash fails the same way
			// whether or not a map exists.
			validatePath(path);
			UrlMap urlMap;
			if(urlMaps != null && urlMaps.TryGetValue(gameId, out urlMap))
				return urlMap.GetUrl(path, secure);
			else
				return (secure ? "https" : "http") + "://r.playerio.com/r/" + gameId + path;
		}

		private void validatePath(string path)
		{
			// The path is appended straight after the game id or base, so the slash is what
			// separates them.
			if (!path.StartsWith("/"))
				throw new PlayerIOError(ErrorCode.GeneralError, "The path given to GameFS.GetUrl(path) must" +
					" start with a slash, like: '/myfile.swf' or '/folder/file.jpg'");
		}

		/// <summary>
		/// The maps are static and keyed by game id, so every instance for that game sees a map
		/// once it is set. A later call for the same id replaces the earlier map.
		/// </summary>
		internal static void SetMap(string gameId, string map)
		{
			// Locking on the type serialises concurrent registrations into the shared dictionary.
			lock(typeof(identifier476))
			{
				// The dictionary is created lazily on the first registration, so until then the
				// lookup in GetUrl sees null.
				if (urlMaps == null)
					urlMaps = new Dictionary<string,UrlMap>();
				urlMaps[gameId] = new UrlMap(map);
			}
		}
		identifier5 channel;
		string gameId;

		#region Url map
		private class UrlMap
		{
			public UrlMap(string redirectMap)
			{
				string[] redirects = (redirectMap ?? "").Split('|');
				// The capacity is one entry per pair. The two base names take slots from this
				// estimate but never enter the dictionary.
				this.map = new Dictionary<string,string>(redirects.Length / 2);
				// The loop stops when fewer than two tokens are left, so an odd trailing token is
				// ignored. A repeated name keeps the last value given for it.
				for (int i = 0; i + 1 < redirects.Length; i += 2)
				{
					switch(redirects[i])
					{
						// These two names both set the base used for plain requests. Whichever of
						// them comes later in the string wins.
						case "cdnmap":
						case "alltoredirect":
							this.baseUrl = redirects[i + 1];
							break;
						// These two names both set the base used for secure requests, kept
						// separately from the plain one.
						case "cdnmapsecure":
						case "alltoredirectsecure":
							this.secureBaseUrl = redirects[i + 1];
							break;
						default:
							// Every other name is taken as a path that redirects to the paired
							// value. Lookups later use the exact path string, so the match is
							// case- and slash-sensitive.
							map[redirects[i]] = redirects[i + 1];
							break;
					}
				}
			}

			/// <summary>Get a url pointing to a file in GameFS</summary>
			/// <param name="path">the path of the file, like "/mymap.txt"</param>
			public string GetUrl(string path, bool secure)
			{
				// With a map present, a path is replaced only if it has an entry. The chosen base
				// is prefixed either way.
				if (this.map == null)
					return (secure ? this.secureBaseUrl : this.baseUrl) + path;
				string mappedPath;
				if (map.TryGetValue(path, out mappedPath))
					return (secure ? this.secureBaseUrl : this.baseUrl) + mappedPath;
				else
					return (secure ? this.secureBaseUrl : this.baseUrl) + path;
			}

			string baseUrl;
			string secureBaseUrl;
			Dictionary<string,string> map;
		}
		/// <summary>
		/// This is shared by all instances and stays empty until SetMap is called.
		/// </summary>
		private static Dictionary<string,UrlMap> urlMaps;
		#endregion
	}
}
