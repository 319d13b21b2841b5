/*
 * Turns each of the game's service requests into a call to the callback form of Call. Each method
 * fills the matching args message from its parameters, passes it with a fixed method id, and hands
 * onError straight through. Dictionary parameters pass through identifier0.Convert before they are
 * sent. Some methods wrap onSuccess in a lambda that picks or converts part of the reply. Nothing
 * here waits for a reply or keeps state between calls, so when and where the callbacks run depends
 * on the subclass's Call.
 */
using System;
using System.Collections.Generic;
using PlayerIOClient.Internal.MPB;

namespace PlayerIOClient.Internal {
	/// <summary>
	/// The channel's calls on the game's paths, with the method ids of the caller classes. A null
	/// onSuccess is passed on as null.
	/// </summary>
	public abstract partial class identifier5 {
		/// <summary>Blocking form: A is sent, O is read back, a failure is thrown as E.</summary>
		public abstract O Call<A, O, E>(int methodId, A args) where A : identifier582, new() where O : identifier582, new() where E : Exception;
		/// <summary>Callback form of the same request.</summary>
		public abstract void Call<A, O, E>(int methodId, A args, Callback<O> success, Callback<E> error) where A : identifier582, new() where O : identifier582, new() where E : Exception;

		/// <summary>Stores the token sent with later calls on this channel.</summary>
		public abstract void SetToken(string token);

		/// <summary>
		/// Method id 10; the identifier12 reply reaches onSuccess unchanged.
		/// </summary>
		public void Connect(string gameId, string connectionId, string userId, string auth, string partnerId, Callback<identifier12> onSuccess, Callback<PlayerIOError> onError) {
			Call<identifier6, identifier12, PlayerIOError>(10, new identifier6 { identifier7 = gameId, identifier8 = connectionId, identifier9 = userId, identifier10 = auth, identifier11 = partnerId }, onSuccess, onError);
		}

		public void SimpleConnect(string gameId, string usernameOrEmail, string password, Callback<identifier26> onSuccess, Callback<PlayerIOError> onError) {
			Call<identifier22, identifier26, PlayerIOError>(400, new identifier22 { identifier23 = gameId, identifier24 = usernameOrEmail, identifier25 = password }, onSuccess, onError);
		}

		/// <summary>
		/// Width and height are sent as given, with no range check here.
		/// </summary>
		public void SimpleGetCaptcha(string gameId, int width, int height, Callback<identifier37> onSuccess, Callback<PlayerIOError> onError) {
			Call<identifier33, identifier37, PlayerIOError>(415, new identifier33 { identifier34 = gameId, identifier35 = width, identifier36 = height }, onSuccess, onError);
		}

		/// <summary>
		/// The only call here whose error type is PlayerIORegistrationError, so identifier413's
		/// transportError builds that type rather than a plain PlayerIOError when the transport
		/// fails.
		/// </summary>
		public void SimpleRegister(string gameId, string username, string password, string email, string captchaKey, string captchaValue, Dictionary<string, string> extraData, string partnerId, Callback<identifier53> onSuccess, Callback<PlayerIORegistrationError> onError) {
			Call<identifier41, identifier53, PlayerIORegistrationError>(403, new identifier41 { identifier42 = gameId, identifier43 = username, identifier44 = password, identifier45 = email,
				identifier46 = captchaKey, identifier47 = captchaValue, identifier48 = identifier0.Convert(extraData), identifier49 = partnerId }, onSuccess, onError);
		}

		/// <summary>
		/// onSuccess takes no arguments, so a lambda drops the identifier70 reply. The cast on null
		/// gives the conditional expression a type, because a lambda has none of its own.
		/// </summary>
		public void SimpleRecoverPassword(string gameId, string usernameOrEmail, Callback onSuccess, Callback<PlayerIOError> onError) {
			Call<identifier67, identifier70, PlayerIOError>(406, new identifier67 { GameId = gameId, UsernameOrEmail = usernameOrEmail }, onSuccess != null ? m => onSuccess() : (Callback<identifier70>)null, onError);
		}

		public void KongregateConnect(string gameId, string userId, string gameAuthToken, Callback<identifier76> onSuccess, Callback<PlayerIOError> onError) {
			Call<identifier72, identifier76, PlayerIOError>(412, new identifier72 { GameId = gameId, UserId = userId, GameAuthToken = gameAuthToken }, onSuccess, onError);
		}

		public void FacebookOAuthConnect(string gameId, string accessToken, string partnerId, Callback<identifier86> onSuccess, Callback<PlayerIOError> onError) {
			Call<identifier82, identifier86, PlayerIOError>(418, new identifier82 { identifier83 = gameId, identifier84 = accessToken, identifier85 = partnerId }, onSuccess, onError);
		}

		/// <summary>Only the room id of the reply reaches onSuccess.</summary>
		public void CreateRoom(string roomId, string roomType, bool visible, Dictionary<string, string> roomData, bool isDevRoom, Callback<string> onSuccess, Callback<PlayerIOError> onError) {
			// The lambda keeps only RoomId from CreateRoomOutput, and the same null cast keeps
			// onSuccess optional.
			Call<CreateRoomArgs, CreateRoomOutput, PlayerIOError>(21, new CreateRoomArgs { RoomId = roomId, RoomType = roomType, Visible = visible, RoomData = identifier0.Convert(roomData), IsDevRoom = isDevRoom },
				onSuccess != null ? m => onSuccess(m.RoomId) : (Callback<CreateRoomOutput>)null, onError);
		}

		public void JoinRoom(string roomId, Dictionary<string, string> joinData, bool isDevRoom, Callback<identifier118> onSuccess, Callback<PlayerIOError> onError) {
			Call<identifier114, identifier118, PlayerIOError>(24, new identifier114 { identifier115 = roomId, identifier116 = identifier0.Convert(joinData), identifier117 = isDevRoom }, onSuccess, onError);
		}

		/// <summary>The listed rooms reach onSuccess as RoomInfo[].</summary>
		public void ListRooms(string roomType, Dictionary<string, string> searchCriteria, int resultLimit, int resultOffset, bool onlyDevRooms, Callback<RoomInfo[]> onSuccess, Callback<PlayerIOError> onError) {
			// The reply's identifier132 passes through identifier0.Convert before onSuccess sees
			// it; resultLimit and resultOffset are sent as given.
			Call<identifier125, identifier131, PlayerIOError>(30, new identifier125 { identifier126 = roomType, identifier127 = identifier0.Convert(searchCriteria), identifier128 = resultLimit, identifier129 = resultOffset, identifier130 = onlyDevRooms },
				onSuccess != null ? m => onSuccess(identifier0.Convert(m.identifier132)) : (Callback<identifier131>)null, onError);
		}

		/// <summary>
		/// Method id 27 sends both roomData and joinData, each converted separately, and the
		/// identifier146 reply reaches onSuccess unchanged.
		/// </summary>
		public void CreateJoinRoom(string roomId, string roomType, bool visible, Dictionary<string, string> roomData, Dictionary<string, string> joinData, bool isDevRoom, Callback<identifier146> onSuccess, Callback<PlayerIOError> onError) {
			Call<identifier139, identifier146, PlayerIOError>(27, new identifier139 { identifier140 = roomId, identifier141 = roomType, identifier142 = visible, identifier143 = identifier0.Convert(roomData), identifier144 = identifier0.Convert(joinData), identifier145 = isDevRoom }, onSuccess, onError);
		}
	}
}
