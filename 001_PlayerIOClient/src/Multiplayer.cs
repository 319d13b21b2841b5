using System.Collections.Generic;

namespace PlayerIOClient
{
    /// <summary>
    /// Room calls of a connected client. While DevelopmentServer is set, rooms are joined on that
    /// endpoint instead of the one the API answers (MultiplayerImpl).
    /// </summary>
    public abstract class Multiplayer
    {
        public ServerEndpoint DevelopmentServer { get; set; }

        public abstract void CreateRoom(string roomId, string roomType, bool visible, Dictionary<string, string> roomData, Callback<string> successCallback, Callback<PlayerIOError> errorCallback);

        public abstract void JoinRoom(string roomId, Dictionary<string, string> joinData, Callback<Connection> successCallback, Callback<PlayerIOError> errorCallback);

        public abstract void ListRooms(string roomType, Dictionary<string, string> searchCriteria, int resultLimit, int resultOffset, Callback<RoomInfo[]> successCallback, Callback<PlayerIOError> errorCallback);

        public abstract void CreateJoinRoom(string roomId, string roomType, bool visible, Dictionary<string, string> roomData, Dictionary<string, string> joinData, Callback<Connection> successCallback, Callback<PlayerIOError> errorCallback);
    }
}
