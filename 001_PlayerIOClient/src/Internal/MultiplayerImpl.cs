/*
 * Implements the Multiplayer room calls by forwarding each one to the channel, together with a
 * flag telling whether DevelopmentServer is set. Join and create-join results become a Connection
 * aimed at either the development server or the first endpoint the server returned. Room lists are
 * handed on with a null list replaced by an empty array.
 */
using System;
using System.Collections.Generic;


namespace PlayerIOClient.Internal
{
    internal class MultiplayerImpl : Multiplayer
    {
        
        /// <summary>
        /// The channel of the client that created this object; every room request goes through it.
        /// </summary>
        identifier5 channel;
        
        public MultiplayerImpl(identifier5 channel)
        {
            this.channel = channel;
        }
        

        public override void CreateRoom(string roomId, string roomType, bool visible, Dictionary<string, string> roomData, Callback<string> successCallback, Callback<PlayerIOError> errorCallback)
        {
            channel.CreateRoom(roomId, roomType, visible, roomData, DevelopmentServer != null, successCallback, errorCallback);
        }
        

        public override void JoinRoom(string roomId, Dictionary<string, string> joinData, Callback<Connection> successCallback, Callback<PlayerIOError> errorCallback)
        {
            // When successCallback is null, no Connection is created; otherwise the caller's
            // callbacks go to the Connection constructor instead of being called here.
            channel.JoinRoom(roomId, joinData, DevelopmentServer != null, delegate(identifier5.identifier118 result)
            {
                if (successCallback != null)
                    new Connection(getEndpoint(result.identifier120), result.identifier119, joinData, successCallback, errorCallback);
            },
            errorCallback);
        }
        
        
        public override void ListRooms(string roomType, Dictionary<string, string> searchCriteria, int resultLimit, int resultOffset, Callback<RoomInfo[]> successCallback, Callback<PlayerIOError> errorCallback)
        {
            channel.ListRooms(roomType, searchCriteria, resultLimit, resultOffset, DevelopmentServer != null, delegate(RoomInfo[] rooms)
                {
                    // A null room list from the channel reaches the caller as an empty array.
                    if(successCallback != null)
                        successCallback(rooms ?? new RoomInfo[0]);
                },
                errorCallback);
        }
        
        
        public override void CreateJoinRoom(string roomId, string roomType, bool visible, Dictionary<string, string> roomData, Dictionary<string, string> joinData, Callback<Connection> successCallback, Callback<PlayerIOError> errorCallback)
        {
            channel.CreateJoinRoom(roomId, roomType, visible, roomData, joinData, DevelopmentServer != null, delegate(identifier5.identifier146 result)
                {
                    if (successCallback != null)
                        new Connection(getEndpoint(result.identifier149), result.identifier148, joinData, successCallback, errorCallback);
                },
                errorCallback);
        }
        
        
        /// <summary>
        /// DevelopmentServer, when set, overrides whatever the server returned; otherwise only the
        /// first endpoint is used, and an empty list throws from the indexer.
        /// </summary>
        private ServerEndpoint getEndpoint(List<identifier5.identifier121> endpoints)
        {
            return DevelopmentServer != null ? DevelopmentServer : identifier0.Convert(endpoints[0]);
        }
        
        
    }
}
