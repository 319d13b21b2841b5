using System;
using System.Collections.Generic;
using System.Linq;
using PlayerIOClient;
using UnityEngine;
using Xunit;

// Map builder (editor) servers through the start's scene: the list that ListEditorRooms opens,
// creating and joining an editor room (the edit scene loads, the editor turns on), the editor
// windows on the room's map objects, and a library player in the same room as the second client.
public class EditorTests : Harness
{
	static int Numbered(Func<string, bool> line, int offset = 0)
	{
		string[] lines = Screen().Split('\n');
		return int.Parse(lines[Array.FindIndex(lines, l => line(l)) + offset].Trim().Split(' ')[0]);
	}

	static void EditorServerList()
	{
		Cmd("click Play as Guest");
		// The game servers' list, asked for at login, is in before the editor rooms' list.
		Shows("Servers - 0 Players - Update to Server List was Successful");
		Cmd("sendmessage PlayerIOSettings ListEditorRooms");
		Shows("Map Builder Servers");
	}

	static void Deployable()
	{
		Until(() => GameManagerMenu.thisInstance.displayScreenType == GameManagerMenu.DisplayScreenTypes.Deploy, "no Deploy screen");
	}

	// Creates an editor room through the screens and deploys in it; returns the room's id.
	string CreateEditorServer()
	{
		EditorServerList();
		Cmd("click CREATE MAP BUILDER SERVER");
		Cmd("click NEXT");
		Cmd("type " + Numbered(l => l.Contains(" TextField ")) + " Builders");
		Cmd("click CREATE NOW");
		Deployable();
		Cmd("click DEPLOY NOW");
		return Server.Command("rooms").Split('\n').First(l => l.Contains(GameManager.yourPlayerID)).Split(' ')[0];
	}

	// A library player in the room, who adds a map object there; returns the object's id.
	static string Added(Peer peer, string type, float x, float rotY, bool locked = false)
	{
		peer.Connection.Send("RequestAddMapObjectDetailed", type, x, 0f, 0f, rotY, locked);
		return peer.Wait("AddMapObject").GetString(0);
	}

	// EditorList's Select button of that object.
	static void Select(string id)
	{
		Cmd("click LIST");
		Shows("[ID: " + id + "]");
		Cmd("click " + Numbered(l => l.Contains("[ID: " + id + "]"), -2));
		Assert.Equal(id, DragScript.selectedObject.name);
	}

	static float[] Floats(Message m)
	{
		return new[] { m.GetFloat(1), m.GetFloat(2), m.GetFloat(3) };
	}

	[Fact]
	public void CreateEditorServerLoadsTheEditSceneAndTurnsTheEditorOn()
	{
		EditorServerList();
		Cmd("click REFRESH");
		Shows("0 Map Builder Servers");
		Cmd("click CREATE MAP BUILDER SERVER");
		Assert.Contains("\"Map: The Docks [ Small ]\"", Screen());
		Cmd("click NEXT");
		Cmd("type " + Numbered(l => l.Contains(" TextField ")) + " Builders");
		Cmd("click CREATE NOW");
		Deployable();

		Assert.Contains("EditorLoaded", Engine.Log);
		Assert.Equal("DockyardEdit", Application.loadedLevelName);
		Until(() => Cmd("find BoundaryManager").Contains("BoundaryManager: active False"), "BoundaryManager is on");
		Assert.True(GameManager.isEditorServer);
		Assert.Matches("^3\\.[0-9.]+ EditorV1009 \"Builders\": " + GameManager.yourPlayerID, Server.Command("rooms"));

		// Deployed as the editor camera at the editor's spawn point, the editor's windows by tab.
		Cmd("click DEPLOY NOW");
		Assert.Contains("position (0.0, 20.0, 0.0)", Cmd("find EditorCameraFPSPlayer"));
		Cmd("click CAMERAS");
		Assert.Contains("\"DRAW DISTANCE\"", Screen());
		Cmd("click MENU");
		Assert.Contains("\"CHATROOM\"", Screen());
		Cmd("click MOVE");
		Assert.Contains("\"Drag X\"", Screen());
		Assert.Equal(GameManagerMenu.DisplayEditorTypes.EditorMove, GameManagerMenu.displayEditorType);
	}

	[Fact]
	public void EditorAddInstantiatesTheTemplateForEveryone()
	{
		Peer other = Join(Guest("Guest2"), "Guest2", CreateEditorServer(), "EditorV1009");
		Cmd("click ADD");
		Cmd("click Containers");
		Assert.Contains("\"ContainerBlue\"", Screen());
		Cmd("click 1 ADD");
		Message added = other.Wait("AddMapObject");
		Assert.Equal("ContainerRed", added.GetString(1));
		string id = added.GetString(0);
		Until(() => GameObject.Find(id) != null, "not instantiated");
		// Added where the adding player's camera is; the child carries what DragScript reads.
		Assert.Contains("position (0.0, 20.0, 0.0)", Cmd("find " + id));
		Assert.Contains("DragScript", Cmd("find " + id + "/Model"));
		Assert.Equal("Containers", GameManager.mapObjects[id].categoryType);

		// A type the map has no template of: MapObjectsManager's prefabNotFound.
		string unknown = Added(other, "OldCrate", 5f, 45f);
		Until(() => GameObject.Find(unknown) != null, "not instantiated");
		Assert.Contains("rotation (0.0, 45.0, 0.0)", Cmd("find " + unknown));
		Assert.Equal("Default", GameManager.mapObjects[unknown].categoryType);
	}

	[Fact]
	public void EditorListSelectsAndEditorSelectLocksAndDeletes()
	{
		Peer other = Join(Guest("Guest2"), "Guest2", CreateEditorServer(), "EditorV1009");
		string id = Added(other, "ContainerRed", 10f, 0f);
		Select(id);
		Assert.Contains("text=ContainerRed_1", Cmd("find SelectedObjectIcon"));

		Cmd("click SELECT");
		Cmd("click Lock Object");
		Assert.True(other.Wait("UpdateMapObjectIsLocked").GetBoolean(1));
		Shows("Unlock Object");
		Assert.DoesNotContain("\"Delete\"", Screen());
		Cmd("click Unlock Object");
		Assert.False(other.Wait("UpdateMapObjectIsLocked").GetBoolean(1));
		Shows("Delete");
		Cmd("click Delete");
		Assert.Equal(id, other.Wait("RemoveMapObject").GetString(0));
		Until(() => GameObject.Find(id) == null, "not removed");
		Assert.False(GameManager.mapObjects.ContainsKey(id));
	}

	[Fact]
	public void EditorCopyAddsACopyAndStepsTheObjectAlongTheAxis()
	{
		Peer other = Join(Guest("Guest2"), "Guest2", CreateEditorServer(), "EditorV1009");
		string id = Added(other, "ContainerRed", 10f, 0f);
		Select(id);
		Cmd("click COPY");
		// X ">": the copy where the object is, the object one length (12) further along X.
		Cmd("click >");
		Message copy = other.Wait("AddMapObject");
		Assert.Equal(new object[] { "ContainerRed", false, 10f, 0f, 0f, 0f }, Enumerable.Range(1, 6).Select(i => copy[(uint)i]));
		Message moved = other.Wait("UpdateMapObjectPosition");
		Assert.Equal(id, moved.GetString(0));
		Assert.Equal(new[] { 22f, 0f, 0f }, Floats(moved));
	}

	[Fact]
	public void EditorMoveMovesAndRotatesForTheOthersAndTheirsComeBack()
	{
		Peer other = Join(Guest("Guest2"), "Guest2", CreateEditorServer(), "EditorV1009");
		string id = Added(other, "ContainerRed", 10f, 0f);
		Select(id);
		Cmd("click MOVE");
		Cmd("type " + Numbered(l => l.Contains("\"Position\""), 1) + " 5");
		Cmd("type " + Numbered(l => l.Contains("\"Rotation\""), 2) + " 90");
		Assert.Equal(new[] { 5f, 0f, 0f }, Floats(other.Wait("UpdateMapObjectPosition")));
		Assert.Equal(new[] { 0f, 90f, 0f }, Floats(other.Wait("UpdateMapObjectRotation")));

		other.Connection.Send("RequestUpdateMapObjectPosition", id, 7f, 1f, 2f);
		other.Connection.Send("RequestUpdateMapObjectRotation", id, 0f, 180f, 0f);
		Until(() => Cmd("find " + id).Contains("position (7.0, 1.0, 2.0), rotation (0.0, 180.0, 0.0)"), "the other's move did not arrive");
	}

	[Fact]
	public void DeployChangeClosesEditingToTheOthers()
	{
		Peer other = Join(Guest("Guest2"), "Guest2", CreateEditorServer(), "EditorV1009");
		// A joining player is told the room's setting.
		Assert.True(other.Wait("UpdateAllowEveryoneToEdit").GetBoolean(0));
		Cmd("key Tab");
		Shows("All Users are allowed to Edit this Map.");
		Cmd("click CHANGE");
		Assert.False(other.Wait("UpdateAllowEveryoneToEdit").GetBoolean(0));
		Shows("Only The Map Owner is allowed to Edit this Map.");
		Cmd("click CHANGE");
		Assert.True(other.Wait("UpdateAllowEveryoneToEdit").GetBoolean(0));
	}

	[Fact]
	public void JoiningGetsTheRoomsObjectsAndItsEditRules()
	{
		// Another player's editor room with two objects, one moved and one locked, editing closed.
		Peer creator = new Peer { Id = "Guest2" };
		Dictionary<string, string> data = new Dictionary<string, string> { { "MaxPlayers", "8" }, { "MapID", "The Docks" }, { "ServerName", "Harbour" },
			{ "GameMode", "2" }, { "ServerCreator", "" }, { "CurrentPing", "" } };
		creator.Connection = (Connection)Run(done => Guest("Guest2").Multiplayer.CreateJoinRoom("3.1.2.3", "EditorV1009", true, data, null, c =>
		{
			c.OnMessage += (sender, m) => creator.Got.Add(m);
			done(c);
		}, e => done(e)));
		string moved = Added(creator, "ContainerRed", 10f, 0f), locked = Added(creator, "ConcreteBlock", 0f, 90f, true);
		creator.Connection.Send("RequestUpdateMapObjectPosition", moved, 12f, 0f, 0f);
		creator.Connection.Send("RequestUpdateAllowEveryoneToEdit", false);
		creator.Sync();

		EditorServerList();
		Shows("Harbour");
		Cmd("click JOIN");
		Deployable();
		Assert.Contains("EditorLoaded", Engine.Log);
		Assert.Equal("DockyardEdit", Application.loadedLevelName);
		Assert.Equal(GameManager.yourPlayerID, creator.Wait("PlayerJoined").GetString(0));
		Until(() => GameObject.Find(locked) != null, "the room's objects did not arrive");
		Assert.Contains("position (12.0, 0.0, 0.0)", Cmd("find " + moved));
		Assert.Contains("rotation (0.0, 90.0, 0.0)", Cmd("find " + locked));
		Shows("Only The Map Owner is allowed to Edit this Map.");
		Assert.DoesNotContain("\"CHANGE\"", Screen());
		Cmd("click DEPLOY NOW");
		Shows("Only the Map Creator can Edit this Map.");

		// Open again: a locked object stays closed to all but its creator.
		creator.Connection.Send("RequestUpdateAllowEveryoneToEdit", true);
		Select(locked);
		Cmd("click SELECT");
		Shows("Object is locked by the Map Creator.");
		Assert.DoesNotContain("Lock Object", Screen());
		Select(moved);
		Cmd("click SELECT");
		Shows("Delete");
		Assert.DoesNotContain("Lock Object", Screen());
	}

	[Fact]
	public void DraggingTheSelectedObjectIsSentToTheOthers()
	{
		Peer other = Join(Guest("Guest2"), "Guest2", CreateEditorServer(), "EditorV1009");
		string id = Added(other, "ContainerRed", 10f, 0f);
		Until(() => GameObject.Find(id) != null, "not instantiated");
		Cmd("click MOVE");
		// What a mouse press on the object, a second one and a drag would call.
		Cmd("sendmessage " + id + "/Model OnMouseDown");
		Cmd("sendmessage " + id + "/Model OnMouseDown");
		Cmd("sendmessage " + id + "/Model OnMouseDrag");
		Message moved = other.Wait("UpdateMapObjectPosition");
		Assert.Equal(id, moved.GetString(0));
		Assert.Equal(new[] { 10f, 0f, 0f }, Floats(moved));

		// With Snap off a position between whole units stays as it is.
		string loose = Added(other, "ContainerBlue", 10.5f, 0f);
		Until(() => GameObject.Find(loose) != null, "not instantiated");
		Cmd("click " + Numbered(l => l.Contains("\"Snap\""), -1));
		Cmd("sendmessage " + loose + "/Model OnMouseDown");
		Cmd("sendmessage " + loose + "/Model OnMouseDown");
		Cmd("sendmessage " + loose + "/Model OnMouseDrag");
		moved = other.Wait("UpdateMapObjectPosition");
		Assert.Equal(loose, moved.GetString(0));
		Assert.Equal(10.5f, moved.GetFloat(1), 3);
	}
}
