/*
 * Turns each remote operation into a typed request: a method packs its parameters into a generated
 * args message, picks a numeric id from Methods, and hands both to the abstract Call, whose
 * implementation a subclass supplies. Every operation except the PayVault history read comes as a
 * pair: a blocking overload that returns the reply or one field of it, and a callback overload
 * that passes the reply to onSuccess and failures to onError. Dictionary parameters go through
 * Converter.Convert before sending, while list parameters are assigned as given. SetToken is the
 * only other abstract member a subclass must provide.
 */
using System;
using System.Text;
using System.Collections.Generic;

using PlayerIOClient.Internal.MPB;

namespace PlayerIOClient.Internal {
	/// <summary>
	/// Numeric ids passed as the methodId argument of Call, one per operation below. The values are
	/// all distinct. Editing one changes which remote method a request reaches, and a duplicate
	/// would make two operations send the same id.
	/// </summary>
	public class Methods {
		public const int CONNECT = 10;
		public const int SIMPLE_CONNECT = 400;
		public const int SIMPLE_GETCAPTCHA = 415;
		public const int SIMPLE_REGISTER = 403;
		public const int SIMPLE_RECOVER_PASSWORD = 406;
		public const int KONGREGATE_CONNECT = 412;
		public const int FACEBOOKOAUTH_CONNECT = 418;
		public const int STEAM_CONNECT = 421;
		public const int CREATEROOM = 21;
		public const int JOINROOM = 24;
		public const int LISTROOMS = 30;
		public const int CREATEJOINROOM = 27;
		public const int UPDATEROOM = 53;
		public const int USERLEFTROOM = 40;
		public const int JOIN_CLUSTER = 504;
		public const int SERVER_HEARTBEAT = 510;
		public const int GET_GAME_ASSEMBLY_URL = 513;
		public const int DEV_SERVER_LOGIN = 524;
		public const int WRITE_ERROR = 50;
		public const int CREATE_OBJECTS = 82;
		public const int LOAD_OBJECTS = 85;
		public const int SAVE_OBJECT_CHANGES = 88;
		public const int DELETE_OBJECTS = 91;
		public const int LOAD_MY_PLAYEROBJECT = 103;
		public const int LOAD_MATCHING_OBJECTS = 94;
		public const int LOAD_INDEX_RANGE = 97;
		public const int DELETE_INDEX_RANGE = 100;
		public const int GET_PAYVAULT_HISTORY = 160;
	}

	public abstract partial class Connection {
		/// <summary>
		/// Blocking form: A is the request message type, O the reply type and E the exception type
		/// used for failures. The new() constraints let an implementation construct A and O itself.
		/// Each overload pair in this class uses the same three type arguments for both forms of
		/// Call.
		/// </summary>
		public abstract O Call<A,O,E>(int methodId, A args) where A:IMessage, new() where O:IMessage, new() where E:Exception;
		/// <summary>
		/// Callback form of the same call. The wrappers below may pass null for success, because
		/// each one wraps onSuccess only when it is non-null, while onError is forwarded exactly as
		/// the caller gave it.
		/// </summary>
		public abstract void Call<A,O,E>(int methodId, A args, Callback<O> success, Callback<E> error) where A:IMessage, new() where O:IMessage, new() where E:Exception;

		/// <summary>
		/// Abstract hook for setting a token on the connection. None of the operations in this
		/// class call it, so its effect and timing depend on the implementing subclass.
		/// </summary>
		public abstract void SetToken(string token);

		/// <summary>Connects to a game</summary>
		public connectmessage Connect(string gameId, string connectionId, string userId, string auth, string partnerId) {
			// Each parameter is copied into the lower-case field of connectionargs with the
			// matching meaning.
			var args = new connectionargs{gameid = gameId, connectionid = connectionId, userid = userId, auth = auth, partnerid = partnerId};
			// The reply is returned whole as a connectmessage, not reduced to one field as in
			// several later operations.
			connectmessage message = Call<connectionargs,connectmessage,PlayerIOError>(Methods.CONNECT, args);
			return message;
		}
		/// <summary>
		/// The explicit cast on null is required because neither a lambda nor a bare null has a
		/// type of its own. The cast gives the conditional its type,
		/// Callback&lt;connectmessage&gt;, and the lambda converts to it.
		/// </summary>
		public void Connect(string gameId, string connectionId, string userId, string auth, string partnerId, Callback<connectmessage> onSuccess, Callback<PlayerIOError> onError) {
			var args = new connectionargs{gameid = gameId, connectionid = connectionId, userid = userId, auth = auth, partnerid = partnerId};
			// Passing null instead of always wrapping matters: a lambda around a null onSuccess
			// would throw a NullReferenceException when invoked.
			Call<connectionargs,connectmessage,PlayerIOError>(Methods.CONNECT, args, onSuccess != null ? m => onSuccess(m) : (Callback<connectmessage>)null, onError);
		}

		/// <summary>Simple login using username and password</summary>
		public authenticationmessage SimpleConnect(string gameId, string usernameOrEmail, string password) {
			// A username and an email go into the same user field, and the password travels in
			// auth. One id and one request shape cover both kinds of login.
			return Call<authenticationargs,authenticationmessage,PlayerIOError>(Methods.SIMPLE_CONNECT, new authenticationargs{game = gameId, user = usernameOrEmail, auth = password});
		}
		public void SimpleConnect(string gameId, string usernameOrEmail, string password, Callback<authenticationmessage> onSuccess, Callback<PlayerIOError> onError) {
			// Same request as the blocking overload, with the reply handed to onSuccess unchanged.
			Call<authenticationargs,authenticationmessage,PlayerIOError>(Methods.SIMPLE_CONNECT, new authenticationargs{game = gameId, user = usernameOrEmail, auth = password}, onSuccess != null ? m => onSuccess(m) : (Callback<authenticationmessage>)null, onError);
		}
		
		/// <summary>Get captcha to be shown on register </summary>
		public getcaptchamessage SimpleGetCaptcha(string gameId, int width, int height) {
			// Width and height are forwarded without checks, so zero or negative sizes reach the
			// request as given.
			return Call<getcaptchaargs,getcaptchamessage,PlayerIOError>(Methods.SIMPLE_GETCAPTCHA, new getcaptchaargs{gameid = gameId, width = width, height = height});
		}
		public void SimpleGetCaptcha(string gameId, int width, int height, Callback<getcaptchamessage> onSuccess, Callback<PlayerIOError> onError) {
			Call<getcaptchaargs,getcaptchamessage,PlayerIOError>(Methods.SIMPLE_GETCAPTCHA, new getcaptchaargs{gameid = gameId, width = width, height = height}, onSuccess != null ? m => onSuccess(m) : (Callback<getcaptchamessage>)null, onError);
		}
		
		/// <summary>Simple register</summary>
		public registermessage SimpleRegister(string gameId, string username, string password, string email, string captchaKey, string captchaValue, Dictionary<string,string> extraData, string partnerId) {
			// This is the only call in this class whose error type is PlayerIORegistrationError
			// instead of PlayerIOError. extraData is converted first, while the captcha key,
			// captcha value and partnerId are sent untouched.
			return Call<registerargs,registermessage,PlayerIORegistrationError>(Methods.SIMPLE_REGISTER, new registerargs{game = gameId, user = username, auth = password,
																		   				    email = email, extradata = Converter.Convert(extraData),
																						captchakey = captchaKey, captchavalue = captchaValue,
																						partnerid = partnerId});
		}
		/// <summary>
		/// onError is typed for the same registration error as the blocking overload, so handlers
		/// receive that type rather than PlayerIOError.
		/// </summary>
		public void SimpleRegister(string gameId, string username, string password, string email, string captchaKey, string captchaValue, Dictionary<string,string> extraData, string partnerId, Callback<registermessage> onSuccess, Callback<PlayerIORegistrationError> onError) {
			Call<registerargs,registermessage,PlayerIORegistrationError>(Methods.SIMPLE_REGISTER, new registerargs{game = gameId, user = username, auth = password,
																		   				   			email = email, extradata = Converter.Convert(extraData),
																						   			captchakey = captchaKey, captchavalue = captchaValue,
																						   			partnerid = partnerId}, onSuccess != null ? m => onSuccess(m) : (Callback<registermessage>)null, onError);
		}
		
		/// <summary>Recover a forgotten password</summary>
		public void SimpleRecoverPassword(string gameId, string usernameOrEmail) {
			// The recoverpasswordmessage reply is discarded, so the caller learns nothing beyond
			// whatever Call itself does on failure.
			Call<recoverpasswordargs,recoverpasswordmessage,PlayerIOError>(Methods.SIMPLE_RECOVER_PASSWORD, new recoverpasswordargs{game = gameId, user = usernameOrEmail});
		}
		public void SimpleRecoverPassword(string gameId, string usernameOrEmail, Callback onSuccess, Callback<PlayerIOError> onError) {
			// onSuccess here is a plain Callback, so the adapter lambda ignores the message m and
			// invokes onSuccess with no arguments.
			Call<recoverpasswordargs,recoverpasswordmessage,PlayerIOError>(Methods.SIMPLE_RECOVER_PASSWORD, new recoverpasswordargs{game = gameId, user = usernameOrEmail}, onSuccess != null ? m => onSuccess() : (Callback<recoverpasswordmessage>)null, onError);
		}
		
		/// <summary>Kongregate silent login</summary>
		public kongregateloginmessage KongregateConnect(string gameId, string userId, string gameAuthToken) {
			// The Kongregate user id and game auth token are sent as they are, and the whole login
			// reply is returned.
			return Call<kongregateloginargs,kongregateloginmessage,PlayerIOError>(Methods.KONGREGATE_CONNECT, new kongregateloginargs{game = gameId, userid = userId, gameauthtoken = gameAuthToken});
		}
		public void KongregateConnect(string gameId, string userId, string gameAuthToken, Callback<kongregateloginmessage> onSuccess, Callback<PlayerIOError> onError) {
			Call<kongregateloginargs,kongregateloginmessage,PlayerIOError>(Methods.KONGREGATE_CONNECT, new kongregateloginargs{game = gameId, userid = userId, gameauthtoken = gameAuthToken}, onSuccess != null ? m => onSuccess(m) : (Callback<kongregateloginmessage>)null, onError);
		}
		
		/// <summary>Facebook OAuth login</summary>
		public facebookoauthloginmessage FacebookOAuthConnect(string gameId, string accessToken, string partnerId) {
			// partnerId is carried here as it is in Connect and SimpleRegister. The Kongregate and
			// Steam requests have no such field.
			return Call<facebookoauthloginargs,facebookoauthloginmessage,PlayerIOError>(Methods.FACEBOOKOAUTH_CONNECT, new facebookoauthloginargs{game = gameId, accesstoken = accessToken, partnerid = partnerId});
		}
		public void FacebookOAuthConnect(string gameId, string accessToken, string partnerId, Callback<facebookoauthloginmessage> onSuccess, Callback<PlayerIOError> onError) {
			Call<facebookoauthloginargs,facebookoauthloginmessage,PlayerIOError>(Methods.FACEBOOKOAUTH_CONNECT, new facebookoauthloginargs{game = gameId, accesstoken = accessToken, partnerid = partnerId}, onSuccess != null ? m => onSuccess(m) : (Callback<facebookoauthloginmessage>)null, onError);
		}
		
		/// <summary>Steam login</summary>
		public steamloginmessage SteamConnect(string gameId, string steamAppId, string steamSessionTicket) {
			// steamAppId is a string, not a number, and goes straight into steamappid together
			// with the session ticket.
			return Call<steamloginargs,steamloginmessage,PlayerIOError>(Methods.STEAM_CONNECT, new steamloginargs{game = gameId, steamappid = steamAppId, steamsessionticket = steamSessionTicket});
		}
		public void SteamConnect(string gameId, string steamAppId, string steamSessionTicket, Callback<steamloginmessage> onSuccess, Callback<PlayerIOError> onError) {
			Call<steamloginargs,steamloginmessage,PlayerIOError>(Methods.STEAM_CONNECT, new steamloginargs{game = gameId, steamappid = steamAppId, steamsessionticket = steamSessionTicket}, onSuccess != null ? m => onSuccess(m) : (Callback<steamloginmessage>)null, onError);
		}

		/// <summary>Creates a new room and returns the extended roomId</summary>
		public string CreateRoom(string roomId, string roomType, bool visible, Dictionary<string,string> roomData, bool isDevRoom) {
			// roomData is converted before sending. isDevRoom is a plain flag in the request.
			var args = new createroomargs{id = roomId, type = roomType, visible = visible, roomdata = Converter.Convert(roomData), isdevroom = isDevRoom };
			var result = Call<createroomargs,createroom_result,PlayerIOError>(Methods.CREATEROOM, args);
			// The returned string is read from the reply's id field, not echoed from roomId. Later
			// operations such as UpdateRoom and UserLeftRoom take a parameter named
			// extendedRoomId.
			return result.id;
		}
		public void CreateRoom(string roomId, string roomType, bool visible, Dictionary<string,string> roomData, bool isDevRoom, Callback<string> onSuccess, Callback<PlayerIOError> onError) {
			var args = new createroomargs{id = roomId, type = roomType, visible = visible, roomdata = Converter.Convert(roomData), isdevroom = isDevRoom };
			// The lambda unwraps the reply, so onSuccess receives only the id string, matching
			// what the blocking overload returns.
			Call<createroomargs,createroom_result,PlayerIOError>(Methods.CREATEROOM, args, onSuccess != null ? id => onSuccess(id.id) : (Callback<createroom_result>)null, onError );
		}
		
		/// <summary>Join a room using extended roomId</summary>
		public joinroommessage JoinRoom(string roomId, Dictionary<string,string> joinData, bool isDevRoom) {
			// joinData is converted the same way as roomData in CreateRoom, and the full
			// joinroommessage comes back.
			return Call<joinroomargs,joinroommessage,PlayerIOError>(Methods.JOINROOM, new joinroomargs{id = roomId, joindata = Converter.Convert(joinData), isdevroom = isDevRoom});
		}
		public void JoinRoom(string roomId, Dictionary<string,string> joinData, bool isDevRoom, Callback<joinroommessage> onSuccess, Callback<PlayerIOError> onError) {
			Call<joinroomargs,joinroommessage,PlayerIOError>(Methods.JOINROOM, new joinroomargs{id = roomId, joindata = Converter.Convert(joinData), isdevroom = isDevRoom}, onSuccess != null ? m => onSuccess(m) : (Callback<joinroommessage>)null, onError);
		}

		/// <summary>Lists matching rooms</summary>
		public RoomInfo[] ListRooms(string roomType, Dictionary<string,string> searchCriteria, int resultLimit, int resultOffset, bool onlyDevRooms) {
			// Converter.Convert runs twice: once on the search criteria going out, and once on the
			// rooms list coming back, which turns it into a RoomInfo array. resultLimit and
			// resultOffset pass through unchanged; for example, 10 and 20 become limit 10 and
			// offset 20 in the request.
			return Converter.Convert(Call<listroomsargs,listroomsresult,PlayerIOError>(Methods.LISTROOMS, new listroomsargs{roomtype = roomType, searchcriteria = Converter.Convert(searchCriteria), limit = resultLimit, offset = resultOffset, onlydevrooms = onlyDevRooms}).rooms);
		}
		public void ListRooms(string roomType, Dictionary<string,string> searchCriteria, int resultLimit, int resultOffset, bool onlyDevRooms, Callback<RoomInfo[]> onSuccess, Callback<PlayerIOError> onError) {
			// The rooms conversion happens inside the success lambda, so it runs only when a reply
			// is delivered to a non-null handler.
			Call<listroomsargs,listroomsresult,PlayerIOError>(Methods.LISTROOMS, new listroomsargs{roomtype = roomType, searchcriteria = Converter.Convert(searchCriteria), limit = resultLimit, offset = resultOffset, onlydevrooms = onlyDevRooms}, onSuccess != null ? m => onSuccess(Converter.Convert(m.rooms)) : (Callback<listroomsresult>)null, onError);
		}
		
		/// <summary>Tries to create a new room and if the room already exists just joins that room, all using one request.</summary>
		public createjoinroommessage CreateJoinRoom(string roomId, string roomType, bool visible, Dictionary<string,string> roomData, Dictionary<string,string> joinData, bool isDevRoom) {
			// A single request carries both roomData and joinData, each converted separately.
			// Unlike CreateRoom, the whole createjoinroommessage is returned.
			return Call<createjoinroomargs,createjoinroommessage,PlayerIOError>(Methods.CREATEJOINROOM, new createjoinroomargs{id = roomId, type = roomType, visible = visible, roomdata = Converter.Convert(roomData), joindata= Converter.Convert(joinData), isdevroom = isDevRoom});
		}
		public void CreateJoinRoom(string roomId, string roomType, bool visible, Dictionary<string,string> roomData, Dictionary<string,string> joinData, bool isDevRoom, Callback<createjoinroommessage> onSuccess, Callback<PlayerIOError> onError) {
			Call<createjoinroomargs,createjoinroommessage,PlayerIOError>(Methods.CREATEJOINROOM, new createjoinroomargs{id = roomId, type = roomType, visible = visible, roomdata = Converter.Convert(roomData), joindata = Converter.Convert(joinData), isdevroom = isDevRoom}, onSuccess != null ? m => onSuccess(m) : (Callback<createjoinroommessage>)null, onError);
		}
		
		/// <summary>Changes the visibillity and/or changes roomdata of an already created room</summary>
		public void UpdateRoom(string extendedRoomId, int visible, Dictionary<string,string> roomData) {
			// visible is an int here, unlike the bool in CreateRoom, and is copied into
			// updateroomargs without range checks. The reply is discarded.
			Call<updateroomargs,updateroommessage,PlayerIOError>(Methods.UPDATEROOM, new updateroomargs{id = extendedRoomId, visible = visible, roomdata = Converter.Convert(roomData)});
		}
		public void UpdateRoom(string extendedRoomId, int visible, Dictionary<string,string> roomData, Callback onSuccess, Callback<PlayerIOError> onError) {
			// The no-argument onSuccess is adapted the same way as in SimpleRecoverPassword.
			Call<updateroomargs,updateroommessage,PlayerIOError>(Methods.UPDATEROOM, new updateroomargs{id = extendedRoomId, visible = visible, roomdata = Converter.Convert(roomData)}, onSuccess != null ? m => onSuccess() : (Callback<updateroommessage>)null, onError);
		}

		/// <summary>Informs the server that a user has left the room.</summary>
		public void UserLeftRoom(string extendedRoomId, int newPlayerCount, bool closed) {
			// The new player count and the closed flag go unchanged into playercount and closed,
			// so zero or negative counts are not caught here. The reply is discarded.
			Call<userleftroomargs,userleftroommessage,PlayerIOError>(Methods.USERLEFTROOM, new userleftroomargs{roomid = extendedRoomId, playercount = newPlayerCount, closed = closed});
		}
		public void UserLeftRoom(string extendedRoomId, int newPlayerCount, bool closed, Callback onSuccess, Callback<PlayerIOError> onError) {
			Call<userleftroomargs,userleftroommessage,PlayerIOError>(Methods.USERLEFTROOM, new userleftroomargs{roomid = extendedRoomId, playercount = newPlayerCount, closed = closed}, onSuccess != null ? m => onSuccess() : (Callback<userleftroommessage>)null, onError);
		}


		/// <summary>Makes the server join the cluster.</summary>
		public joinclustermessage JoinCluster(string clusterAccessKey, bool isDevelopmentServer, List<int> ports, string machineName, string version, 
			string machineId, string os, string cpu, uint cpuCores, uint cpuLogicalCores, uint cpuAddressWidth, uint cpuMaxClockSpeed, uint ramMegabytes, uint ramSpeed) {
			// ports is handed over as the List<int> itself rather than through Converter, unlike
			// the dictionary parameters elsewhere. The uint hardware figures are passed as given,
			// and the full joinclustermessage is returned.
			return Call<joinclusterargs,joinclustermessage,PlayerIOError>(Methods.JOIN_CLUSTER, new joinclusterargs{clusterAccessKey = clusterAccessKey, developmentServer = isDevelopmentServer,
				ports = ports, machineName = machineName, version = version, machineId = machineId, os = os, cpu = cpu, cpuCores = cpuCores,
				cpuLogicalCores = cpuLogicalCores, cpuAddressWidth = cpuAddressWidth, cpuMaxClockSpeed = cpuMaxClockSpeed, ramMegabytes = ramMegabytes, ramSpeed = ramSpeed});
		}
		public void JoinCluster(string clusterAccessKey, bool isDevelopmentServer, List<int> ports, string machineName, string version, 
			string machineId, string os, string cpu, uint cpuCores, uint cpuLogicalCores, uint cpuAddressWidth, uint cpuMaxClockSpeed, uint ramMegabytes, uint ramSpeed, 
		    Callback<joinclustermessage> onSuccess, Callback<PlayerIOError> onError) {
				// Same request as the blocking overload, with the whole reply delivered to
				// onSuccess.
				Call<joinclusterargs,joinclustermessage,PlayerIOError>(Methods.JOIN_CLUSTER, new joinclusterargs{clusterAccessKey = clusterAccessKey, developmentServer = isDevelopmentServer,
					ports = ports, machineName = machineName, version = version, machineId = machineId, os = os, cpu = cpu, cpuCores = cpuCores,
					cpuLogicalCores = cpuLogicalCores, cpuAddressWidth = cpuAddressWidth, cpuMaxClockSpeed = cpuMaxClockSpeed, ramMegabytes = ramMegabytes, ramSpeed = ramSpeed}, onSuccess != null ? m => onSuccess(m) : (Callback<joinclustermessage>)null, onError);
		}

		/// <summary>Sends a heartbeat to the platform server.</summary>
		public string ServerHeartbeat(string clusterAccessKey, string serverId, int appDomains, int serverTypes, int machineCPU, int processCPU, int memoryUsage, 
			int avaliableMemory, int freeMemory, List<serverheartbeatrunningroom> runningRooms, List<serverheartbeatuseresource> usedResources) {
			// The return value is the clusterAccessKey field of the reply, not the key that was
			// passed in. The statistics, running rooms and used resources go out unchanged, and
			// avaliableMemory keeps the same spelling in the request field.
			return Call<serverheartbeatargs,serverheartbeatmessage,PlayerIOError>(Methods.SERVER_HEARTBEAT, new serverheartbeatargs{clusterAccessKey = clusterAccessKey, serverId = serverId, appDomains = appDomains, serverTypes = serverTypes,
				machineCPU = machineCPU, processCPU = processCPU, memoryUsage = memoryUsage, avaliableMemory = avaliableMemory, freeMemory = freeMemory, runningRooms = runningRooms, usedResources = usedResources}).clusterAccessKey;
		}
		public void ServerHeartbeat(string clusterAccessKey, string serverId, int appDomains, int serverTypes, int machineCPU, int processCPU, int memoryUsage, 
			int avaliableMemory, int freeMemory, List<serverheartbeatrunningroom> runningRooms, List<serverheartbeatuseresource> usedResources, Callback<string> onSuccess, Callback<PlayerIOError> onError) {
					// The lambda reduces the reply to that key string before onSuccess sees it,
					// matching the blocking overload.
					Call<serverheartbeatargs,serverheartbeatmessage,PlayerIOError>(Methods.SERVER_HEARTBEAT, new serverheartbeatargs{clusterAccessKey = clusterAccessKey, serverId = serverId, appDomains = appDomains, 
						 serverTypes = serverTypes, machineCPU = machineCPU, processCPU = processCPU, memoryUsage = memoryUsage, avaliableMemory = avaliableMemory, freeMemory = freeMemory, runningRooms = runningRooms, 
						 usedResources = usedResources}, onSuccess != null ? m => onSuccess(m.clusterAccessKey) : (Callback<serverheartbeatmessage>)null, onError);
		}

		/// <summary>Get urls to download the game assembly from.</summary>
		public List<string> GetGameAssemblyUrl(string clusterAccessKey, string gameCodeId) {
			// The result is the reply's url list itself. An empty list is returned as is, with no
			// check here.
			return Call<getgameassemblyurlargs,getgameassemblyurlmessage,PlayerIOError>(Methods.GET_GAME_ASSEMBLY_URL, new getgameassemblyurlargs{clusterAccessKey = clusterAccessKey, gameCodeId = gameCodeId}).url;
		}
		public void GetGameAssemblyUrl(string clusterAccessKey, string gameCodeId, Callback<List<string>> onSuccess, Callback<PlayerIOError> onError) {
			// onSuccess receives the same url list, taken from the reply inside the lambda.
			Call<getgameassemblyurlargs,getgameassemblyurlmessage,PlayerIOError>(Methods.GET_GAME_ASSEMBLY_URL, new getgameassemblyurlargs{clusterAccessKey = clusterAccessKey, gameCodeId = gameCodeId}, onSuccess != null ? m => onSuccess(m.url) : (Callback<getgameassemblyurlmessage>)null, onError);
		}

		/// <summary>Development server login with PlayerIO username and password</summary>
		public gameserverloginmessage DevServerLogin(string username, string password) {
			// The username and password go straight into gameserverloginargs, and the whole login
			// reply is returned.
			return Call<gameserverloginargs,gameserverloginmessage,PlayerIOError>(Methods.DEV_SERVER_LOGIN, new gameserverloginargs{username = username, password = password});
		}
		public void DevServerLogin(string username, string password, Callback<gameserverloginmessage> onSuccess, Callback<PlayerIOError> onError) {
			Call<gameserverloginargs,gameserverloginmessage,PlayerIOError>(Methods.DEV_SERVER_LOGIN, new gameserverloginargs{username = username, password = password}, onSuccess != null ? m => onSuccess(m) : (Callback<gameserverloginmessage>)null, onError);
		}

		/// <summary>Write an error to the server error log.</summary>
		public void WriteError(string source, string error, string details, string stacktrace, Dictionary<string,string> extraData) {
			// extraData is converted into extrafields, not extradata as in SimpleRegister. The
			// reply is dropped.
			Call<writeerrorargs,writeerrormessage,PlayerIOError>(Methods.WRITE_ERROR, new writeerrorargs{source = source, error = error, details = details, stacktrace = stacktrace, extrafields = Converter.Convert(extraData)});
		}
		public void WriteError(string source, string error, string details, string stacktrace, Dictionary<string,string> extraData, Callback onSuccess, Callback<PlayerIOError> onError) {
			// The adapter ignores the writeerrormessage and calls the parameterless onSuccess.
			Call<writeerrorargs,writeerrormessage,PlayerIOError>(Methods.WRITE_ERROR, new writeerrorargs{source = source, error = error, details = details, stacktrace = stacktrace, extrafields = Converter.Convert(extraData)}, onSuccess != null ? m => onSuccess() : (Callback<writeerrormessage>)null, onError);
		}

		#region Game Data
		/// <summary>Create objects. Also returns loaded objects if loadExisting=true</summary>
		public List<DatabaseObjectMessage> CreateObjects(List<CreateObjectMessage> objects, bool loadExisting) {
			// Returns the reply's result list. loadExisting only sets a flag in the request; the
			// request shape is the same whether it is true or false.
			return Call<createobjectsargs,createobjectsmessage,PlayerIOError>(Methods.CREATE_OBJECTS, new createobjectsargs{objects = objects, loadexisting = loadExisting }).result;
		}
		public void CreateObjects(List<CreateObjectMessage> objects, bool loadExisting, Callback<List<DatabaseObjectMessage>> onSuccess, Callback<PlayerIOError> onError) {
			// The lambda passes only m.result on, so both overloads yield the same list type.
			Call<createobjectsargs,createobjectsmessage,PlayerIOError>(Methods.CREATE_OBJECTS, new createobjectsargs{objects = objects, loadexisting = loadExisting}, onSuccess != null ? m => onSuccess(m.result) : (Callback<createobjectsmessage>)null, onError);
		}
		/// <summary>Load objects</summary>
		public List<DatabaseObjectMessage> LoadObjects(List<objectid> objectIds) {
			// The objectIds list is passed through, and the method returns the reply's objects
			// list rather than the whole message.
			return Call<loadobjectsargs,loadobjectsmessage,PlayerIOError>(Methods.LOAD_OBJECTS, new loadobjectsargs{objectids = objectIds}).objects;
		}
		public void LoadObjects(List<objectid> objectIds, Callback<List<DatabaseObjectMessage>> onSuccess, Callback<PlayerIOError> onError) {
			Call<loadobjectsargs,loadobjectsmessage,PlayerIOError>(Methods.LOAD_OBJECTS, new loadobjectsargs{objectids = objectIds}, onSuccess != null ? m => onSuccess(m.objects) : (Callback<loadobjectsmessage>)null, onError);
		}
		/// <summary>Save changes in given changesets</summary>
		public List<string> SaveObjectChanges(LockType lockType, List<ChangeSetMessage> changesets, bool createIfMissing) {
			// lockType and createIfMissing travel alongside the changesets. The return value is
			// the reply's result list of strings.
			return Call<saveobjectchangesargs,saveobjectchangesmessage,PlayerIOError>(Methods.SAVE_OBJECT_CHANGES, new saveobjectchangesargs{lockType = lockType, changesets = changesets, createifmissing = createIfMissing }).result;
		}
		public void SaveObjectChanges(LockType lockType, List<ChangeSetMessage> changesets, bool createIfMissing, Callback<List<string>> onSuccess, Callback<PlayerIOError> onError) {
			// onSuccess receives the same result list that the blocking overload returns.
			Call<saveobjectchangesargs,saveobjectchangesmessage,PlayerIOError>(Methods.SAVE_OBJECT_CHANGES, new saveobjectchangesargs{lockType = lockType, changesets = changesets, createifmissing = createIfMissing }, onSuccess != null ? m => onSuccess(m.result) : (Callback<saveobjectchangesmessage>)null, onError);
		}

		/// <summary>Delete objects</summary>
		public void DeleteObjects(List<objectid> objectIds) {
			// The deleteobjectsmessage reply is dropped; only completion matters to the caller.
			Call<deleteobjectsargs,deleteobjectsmessage,PlayerIOError>(Methods.DELETE_OBJECTS, new deleteobjectsargs{objectids = objectIds});
		}
		public void DeleteObjects(List<objectid> objectIds, Callback onSuccess, Callback<PlayerIOError> onError) {
			Call<deleteobjectsargs,deleteobjectsmessage,PlayerIOError>(Methods.DELETE_OBJECTS, new deleteobjectsargs{objectids = objectIds}, onSuccess != null ? m => onSuccess() : (Callback<deleteobjectsmessage>)null, onError);
		}

		/// <summary>Load your player object</summary>
		public DatabaseObjectMessage LoadMyPlayerObject() {
			// There are no parameters: the request is an empty loadmyplayerobjectargs, so which
			// player is loaded is not decided in this method. The reply's playerObject is
			// returned.
			return Call<loadmyplayerobjectargs,loadmyplayeroutmessage,PlayerIOError>(Methods.LOAD_MY_PLAYEROBJECT, new loadmyplayerobjectargs()).playerObject;
		}
		public void LoadMyPlayerObject(Callback<DatabaseObjectMessage> onSuccess, Callback<PlayerIOError> onError) {
			Call<loadmyplayerobjectargs,loadmyplayeroutmessage,PlayerIOError>(Methods.LOAD_MY_PLAYEROBJECT, new loadmyplayerobjectargs(), onSuccess != null ? m => onSuccess(m.playerObject) : (Callback<loadmyplayeroutmessage>)null, onError);
		}

		/// <summary>Load mathching objects from index</summary>
		public List<DatabaseObjectMessage> LoadMatchingObjects(string table, string index, List<varint> indexValue, int limit) {
			// indexValue is sent as a list of varint values, and limit is passed unchanged. The
			// method returns the reply's objects list.
			return Call<loadmatchingobjectsargs,loadmatchingobjectsmessage,PlayerIOError>(Methods.LOAD_MATCHING_OBJECTS, new loadmatchingobjectsargs{table = table, index = index, indexvalue = indexValue, limit = limit}).objects;
		}
		public void LoadMatchingObjects(string table, string index, List<varint> indexValue, int limit, Callback<List<DatabaseObjectMessage>> onSuccess, Callback<PlayerIOError> onError) {
			Call<loadmatchingobjectsargs,loadmatchingobjectsmessage,PlayerIOError>(Methods.LOAD_MATCHING_OBJECTS, new loadmatchingobjectsargs{table = table, index = index, indexvalue = indexValue, limit = limit}, onSuccess != null ? m => onSuccess(m.objects) : (Callback<loadmatchingobjectsmessage>)null, onError);
		}

		/// <summary>Load objects inside index ranges</summary>
		public List<DatabaseObjectMessage> LoadIndexRange(string table, string index, List<varint> startIndexValue, List<varint> stopIndexValue, int limit) {
			// The start and stop values are separate varint lists, sent unchanged together with
			// limit.
			return Call<loadindexrangeargs,loadindexrangemessage,PlayerIOError>(Methods.LOAD_INDEX_RANGE, new loadindexrangeargs{table = table, index = index, startindexvalue = startIndexValue, stopindexvalue = stopIndexValue, limit = limit}).objects;
		}
		public void LoadIndexRange(string table, string index, List<varint> startIndexValue, List<varint> stopIndexValue, int limit, Callback<List<DatabaseObjectMessage>> onSuccess, Callback<PlayerIOError> onError) {
			Call<loadindexrangeargs,loadindexrangemessage,PlayerIOError>(Methods.LOAD_INDEX_RANGE, new loadindexrangeargs{table = table, index = index, startindexvalue = startIndexValue, stopindexvalue = stopIndexValue, limit = limit}, onSuccess != null ? m => onSuccess(m.objects) : (Callback<loadindexrangemessage>)null, onError);
		}

		/// <summary>Delete objects inside index ranges</summary>
		public void DeleteIndexRange(string table, string index, List<varint> startIndexValue, List<varint> stopIndexValue) {
			// Uses the same start and stop lists as LoadIndexRange but has no limit. The reply is
			// dropped.
			Call<deleteindexrangeargs,deleteindexrangemessage,PlayerIOError>(Methods.DELETE_INDEX_RANGE, new deleteindexrangeargs{table = table, index = index, startindexvalue = startIndexValue, stopindexvalue = stopIndexValue});
		}
		public void DeleteIndexRange(string table, string index, List<varint> startIndexValue, List<varint> stopIndexValue, Callback onSuccess, Callback<PlayerIOError> onError) {
			Call<deleteindexrangeargs,deleteindexrangemessage,PlayerIOError>(Methods.DELETE_INDEX_RANGE, new deleteindexrangeargs{table = table, index = index, startindexvalue = startIndexValue, stopindexvalue = stopIndexValue}, onSuccess != null ? m => onSuccess() : (Callback<deleteindexrangemessage>)null, onError);
		}
		#endregion

		#region PayVault
		/// <summary>Pay Vault Get History</summary>
		public List<PayVaultHistoryEntry> PayVaultReadHistory(uint page, uint pageSize) {
			// This is the only operation with no callback overload. page and pageSize are uint, so
			// negative values cannot be passed, and the reply's items list is returned.
			return Call<payvaultgethistoryargs,payvaultgethistorymessage,PlayerIOError>(Methods.GET_PAYVAULT_HISTORY, new payvaultgethistoryargs{ page = page, pageSize = pageSize }).items;
		}
		#endregion
	}
}
