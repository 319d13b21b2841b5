using System;
using System.Collections.Generic;

namespace PlayerIOClient.Internal {
	class Serializations {
		// Dictionary <-> List conversion helpers
		public static List<PlayerIOChannel.KV> Convert(Dictionary<string, string> dict) {
			var kvs = new List<PlayerIOChannel.KV>();
			// A null dictionary yields an empty list rather than null, so callers can always
			// iterate the result.
			if (dict != null)
				foreach (System.Collections.Generic.KeyValuePair<string,string> kv in dict)
					kvs.Add(new PlayerIOChannel.KV() { Key = kv.Key, Value = kv.Value });
			return kvs;
		}
		public static Dictionary<string, string> Convert(List<PlayerIOChannel.KV> kvs) {
			var dict = new Dictionary<string, string>();
			if (kvs != null)
				foreach (var kv in kvs)
					dict[kv.Key] = kv.Value;
			return dict;
		}
		internal static ServerEndpoint Convert(PlayerIOChannel.ServerEndpoint serverEndpoint) {
			return new ServerEndpoint(serverEndpoint.Address, serverEndpoint.Port);
		}
		internal static RoomInfo[] Convert(List<PlayerIOChannel.Gameroom> roomInfo) {
			// A null room list becomes an empty array, never null.
			if (roomInfo != null)
			return Utility.ConvertToArray(
				roomInfo,
				delegate(PlayerIOChannel.Gameroom r) {
					return new RoomInfo(r.Id, r.Type, r.OnlineUsers, Convert(r.RoomData));
				});
			else return new RoomInfo[0];
		}
	}
}
