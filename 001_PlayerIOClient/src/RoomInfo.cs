/*
 * Read-only description of one room, as delivered in a room listing; only code inside the library
 * can construct it.
 */
using System.Collections.Generic;


namespace PlayerIOClient
{
    public class RoomInfo
    {
        internal RoomInfo(string id, string roomType, int onlineUsers, Dictionary<string, string> roomData)
        {
            Id = id;
            RoomType = roomType;
            OnlineUsers = onlineUsers;
            // A null roomData becomes an empty dictionary, so RoomData is never null.
            RoomData = roomData ?? new Dictionary<string, string>(); 
        }
        

        public string Id { get; private set; }
        public string RoomType { get; private set; }
        public int OnlineUsers { get; private set; }
        public Dictionary<string, string> RoomData { get; private set; }
    }
}
