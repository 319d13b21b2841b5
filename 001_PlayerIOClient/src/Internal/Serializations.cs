/*
 * Converts between Dictionary and lists of identifier5.identifier50 pairs, and turns identifier5
 * objects into ServerEndpoint and RoomInfo.
 */
using System;
using System.Collections.Generic;

namespace PlayerIOClient.Internal {
	class identifier0 {
		// Dictionary <-> List conversion helpers
		public static List<identifier5.identifier50> Convert(Dictionary<string, string> dict) {
			var kvs = new List<identifier5.identifier50>();
			if (dict != null)
				foreach (System.Collections.Generic.KeyValuePair<string,string> kv in dict)
					kvs.Add(new identifier5.identifier50() { identifier51 = kv.Key, identifier52 = kv.Value });
			return kvs;
		}
		/// <summary>
		/// A null list gives an empty dictionary. When a key appears more than once, the later pair
		/// wins.
		/// </summary>
		public static Dictionary<string, string> Convert(List<identifier5.identifier50> kvs) {
			var dict = new Dictionary<string, string>();
			if (kvs != null)
				foreach (var kv in kvs)
					dict[kv.identifier51] = kv.identifier52;
			return dict;
		}
		internal static ServerEndpoint Convert(identifier5.identifier121 serverEndpoint) {
			return new ServerEndpoint(serverEndpoint.identifier122, serverEndpoint.identifier123);
		}
		internal static RoomInfo[] Convert(List<identifier5.identifier133> roomInfo) {
			// A null list gives an empty array. Otherwise each element becomes a RoomInfo, and its
			// identifier137 is converted by the matching Convert overload.
			if (roomInfo != null)
			return Utility.ConvertToArray(
				roomInfo,
				delegate(identifier5.identifier133 r) {
					return new RoomInfo(r.identifier134, r.identifier135, r.identifier136, Convert(r.identifier137));
				});
			else return new RoomInfo[0];
		}
	}
}
