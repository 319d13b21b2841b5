/*
 * Draws the menu's IMGUI window bodies: login status panes, the main menu, the clan screens and
 * the clan creator, plus two helpers that step quality settings with wrap-around. Each window
 * method runs on every GUI event. Buttons act only on the event in which they are clicked, usually
 * by calling a GameManager request and then setting displayScreenType, which picks the window
 * drawn next. Text, scroll positions, list counters and the status line loginTitleMessage live in
 * fields, so they persist across events, and several screens share them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GameManagerMenu : MonoBehaviour
{
	/// <summary>
	/// Shown while a request is pending. The auto-login toggle appears only while processingMessage
	/// equals this exact login string, so changing that text elsewhere hides the toggle.
	/// </summary>
	private void GlobalProcessingScreen(int id)
	{
		GUILayout.Label(this.processingMessage, new GUILayoutOption[0]);
		if (this.processingMessage == "Processing Account Login")
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			// The toggle draws the checkOn or checkOff texture to match the current value, and its
			// return value is written straight back to the field.
			this.autoLogin = GUILayout.Toggle(this.autoLogin, (Texture)((!this.autoLogin) ? this.checkOff : this.checkOn), new GUILayoutOption[0]);
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			GUILayout.Label("Save Password &", new GUILayoutOption[0]);
			GUILayout.Label("Automatically Login", new GUILayoutOption[0]);
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			// Turning auto-login on forces saveUserName to true, but turning it off leaves
			// saveUserName as it was.
			if (this.autoLogin)
			{
				this.saveUserName = true;
			}
		}
		// DragWindow comes after the other controls so they get their clicks first; with no
		// arguments the whole window acts as the drag handle.
		GUI.DragWindow();
	}

	private void GlobalFailedLoginRetryingScreen(int id)
	{
		// The ten-second figure is fixed text; this method reads no timer.
		GUILayout.Label("Login Attempt #" + this.loginAttempts + " Failed, Retrying in 10 seconds", new GUILayoutOption[0]);
		GUI.DragWindow();
	}

	private void GlobalDetectingAutoLoginScreen(int id)
	{
		GUILayout.Label("Detecting Auto Login Options", new GUILayoutOption[0]);
		GUI.DragWindow();
	}

	/// <summary>
	/// Lays out the main menu in rows. globalButtonWidth_assigned is reassigned before each row, so
	/// every button in a row shares one width: row one uses _1, row two _3, row three _2.
	/// </summary>
	private void MainMenu(int id)
	{
		this.GobalTopButtonsNavigation();
		GUILayout.BeginVertical(new GUILayoutOption[0]);
		GUILayout.Space(5f);
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		this.globalButtonWidth_assigned = this.globalButtonWidth_1;
		// Besides changing screen, this asks the game manager for the room list so the server
		// screen has data to show.
		if (GUILayout.Button("GAME SERVERS", new GUILayoutOption[]
		{
			GUILayout.Width((float)this.globalButtonWidth_assigned),
			GUILayout.Height((float)this.globalButtonHeight)
		}))
		{
			this.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
			this.gameManager.ListRooms();
		}
		GUILayout.Space(10f);
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		this.globalButtonWidth_assigned = this.globalButtonWidth_3;
		if (GUILayout.Button("GRAPHICS", new GUILayoutOption[]
		{
			GUILayout.Width((float)this.globalButtonWidth_assigned),
			GUILayout.Height((float)this.globalButtonHeight)
		}))
		{
			this.displayScreenType = GameManagerMenu.DisplayScreenTypes.Options;
		}
		GUILayout.Space(5f);
		if (GUILayout.Button("CONTROLS", new GUILayoutOption[]
		{
			GUILayout.Width((float)this.globalButtonWidth_assigned),
			GUILayout.Height((float)this.globalButtonHeight)
		}))
		{
			this.displayScreenType = GameManagerMenu.DisplayScreenTypes.Controls;
		}
		GUILayout.Space(5f);
		if (GUILayout.Button("AUDIO", new GUILayoutOption[]
		{
			GUILayout.Width((float)this.globalButtonWidth_assigned),
			GUILayout.Height((float)this.globalButtonHeight)
		}))
		{
			this.displayScreenType = GameManagerMenu.DisplayScreenTypes.Audio;
		}
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		this.globalButtonWidth_assigned = this.globalButtonWidth_2;
		// GUILayout.Button is evaluated before the null check, so the button is still drawn and
		// takes its layout space when there is no player health instance; a click then does
		// nothing.
		if (GUILayout.Button("SUICIDE", new GUILayoutOption[]
		{
			GUILayout.Width((float)this.globalButtonWidth_assigned),
			GUILayout.Height((float)this.globalButtonHeight)
		}) && GlobalPlayerHealth._instance != null)
		{
			// SendMessage calls a Die method on the components of that instance's GameObject.
			GlobalPlayerHealth._instance.SendMessage("Die");
		}
		GUILayout.Space(5f);
		// SWITCH TEAM is offered only in the TDM and CTP modes; in other modes the row holds
		// SUICIDE alone.
		if (GameManager.currentGameMode == GameManager.GameModeTypes.TDM || GameManager.currentGameMode == GameManager.GameModeTypes.CTP)
		{
			if (GUILayout.Button("SWITCH TEAM", new GUILayoutOption[]
			{
				GUILayout.Width((float)this.globalButtonWidth_assigned),
				GUILayout.Height((float)this.globalButtonHeight)
			}))
			{
				this.gameManager.SendMessage("SwitchPlayerTeam");
			}
		}
		GUILayout.EndHorizontal();
		// The quit and update-link buttons appear only for the four build targets listed here.
		if (GameManager._currentBuildTarget == GameManager.BuildTargetTypes.AndroidGooglePlay || GameManager._currentBuildTarget == GameManager.BuildTargetTypes.WebPlayerKongregate || GameManager._currentBuildTarget == GameManager.BuildTargetTypes.WebPlayerOther || GameManager._currentBuildTarget == GameManager.BuildTargetTypes.Standalone)
		{
			this.globalButtonWidth_assigned = this.globalButtonWidth_1;
			if (GUILayout.Button("DISCONNECT AND CLOSE THE GAME", new GUILayoutOption[]
			{
				GUILayout.Width((float)this.globalButtonWidth_assigned),
				GUILayout.Height((float)this.globalButtonHeight)
			}))
			{
				Application.Quit();
			}
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			this.globalButtonWidth_assigned = this.globalButtonWidth_2;
			if (GUILayout.Button("CHECK FOR UPDATES", new GUILayoutOption[]
			{
				GUILayout.Width((float)this.globalButtonWidth_assigned),
				GUILayout.Height((float)this.globalButtonHeight)
			}))
			{
				Application.OpenURL(this.gameManager.updateLink);
			}
			GUILayout.Space(10f);
			if (GUILayout.Button("CHECK FOR PREMIUM UPDATES", new GUILayoutOption[]
			{
				GUILayout.Width((float)this.globalButtonWidth_assigned),
				GUILayout.Height((float)this.globalButtonHeight)
			}))
			{
				Application.OpenURL(this.gameManager.premiumVersionLink);
			}
			GUILayout.EndHorizontal();
		}
		GUILayout.EndVertical();
		GUI.DragWindow();
	}

	/// <summary>
	/// Clan hub. With no clan (yourClanID empty) it offers creation and any pending invite. In a
	/// clan it offers leave, the full member list and the online members. Rank 3 and above also get
	/// the applications screen.
	/// </summary>
	private void ClanMenu(int id)
	{
		this.GobalTopButtonsNavigation();
		// Set on every draw of this window, so it stays true while the window is shown.
		this.viewingIsClanMemberList = true;
		// The scroll offset is written back to its field each event; without that the view would
		// snap to the top on the next frame.
		this.clanMembersOnlineListPosition = GUILayout.BeginScrollView(this.clanMembersOnlineListPosition, false, false, new GUILayoutOption[]
		{
			GUILayout.Height((float)this.globalScrollableAreaHeight)
		});
		GUILayout.BeginVertical(new GUILayoutOption[0]);
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		if (GUILayout.Button("VIEW LIST OF CLANS", new GUILayoutOption[]
		{
			GUILayout.Width(230f),
			GUILayout.Height((float)this.globalActionButtonHeight)
		}))
		{
			// The clan list is requested with the current clanSearchStart and clanSearchEnd, and
			// the scroll is reset so the new results start at the top.
			GameManager.thisInstance.RequestClanListByAlphabet();
			this.clanListPosition = new Vector2(0f, 0f);
			this.displayScreenType = GameManagerMenu.DisplayScreenTypes.ClanList;
		}
		// Same guard as ClanApplications: membership plus rank 3 or higher.
		if (GameManager.yourClanID != string.Empty && GameManager.yourClanRank >= 3)
		{
			GUILayout.Space(10f);
			if (GUILayout.Button("CLAN APPLICATIONS", new GUILayoutOption[]
			{
				GUILayout.Width(230f),
				GUILayout.Height((float)this.globalActionButtonHeight)
			}))
			{
				GameManager.thisInstance.RequestClanApplications();
				this.clanListPosition = new Vector2(0f, 0f);
				this.displayScreenType = GameManagerMenu.DisplayScreenTypes.ClanApplications;
			}
		}
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		if (GameManager.yourClanID != string.Empty)
		{
			if (GUILayout.Button("LEAVE CLAN", new GUILayoutOption[]
			{
				GUILayout.Width(230f),
				GUILayout.Height((float)this.globalActionButtonHeight)
			}))
			{
				this.gameManager.LeaveClan();
			}
			GUILayout.Space(10f);
			if (GUILayout.Button("MEMBER LIST", new GUILayoutOption[]
			{
				GUILayout.Width(230f),
				GUILayout.Height((float)this.globalActionButtonHeight)
			}))
			{
				GameManager.thisInstance.RequestClanMembersListComplete(GameManager.yourClanID);
				this.displayScreenType = GameManagerMenu.DisplayScreenTypes.ClanMemberList;
			}
		}
		else if (GUILayout.Button("CREATE CLAN", new GUILayoutOption[]
		{
			GUILayout.Width(470f),
			GUILayout.Height((float)this.globalActionButtonHeight)
		}))
		{
			this.displayScreenType = GameManagerMenu.DisplayScreenTypes.ClanCreator;
		}
		GUILayout.EndHorizontal();
		if (GameManager.yourClanID == string.Empty)
		{
			GUILayout.Label(this.loginTitleMessage, new GUILayoutOption[0]);
			// A pending invite is shown only to a player without a clan.
			if (GameManager.yourInviteClanID != string.Empty)
			{
				GUILayout.Space(10f);
				GUILayout.BeginHorizontal(new GUILayoutOption[0]);
				if (GUILayout.Button("JOIN CLAN", new GUILayoutOption[]
				{
					GUILayout.Width(100f),
					GUILayout.Height((float)this.globalButtonHeight)
				}))
				{
					// The status text changes right away; any later result must overwrite
					// loginTitleMessage to report the outcome.
					this.loginTitleMessage = "Accept Clan Invite Request Sent";
					GameManager.thisInstance.AcceptInviteToClan();
				}
				GUILayout.Space(5f);
				GUILayout.Label("Clan Invite from: " + GameManager.yourInviteClanName, new GUILayoutOption[0]);
				GUILayout.EndHorizontal();
			}
		}
		else
		{
			// The header counts only online members in its first figure and both lists in the
			// total, e.g. 3 online and 5 offline give "3 Online - 8 Total - ...".
			int totalMembers = GameManager.clanMembersListOnline.Count + GameManager.clanMembersListOffline.Count;
			GUILayout.Label(GameManager.clanMembersListOnline.Count.ToString() + " Online - " + totalMembers.ToString() + " Total - " + this.loginTitleMessage, new GUILayoutOption[0]);
			this.listCounter = 0;
			foreach (KeyValuePair<string, string> keyValuePair in GameManager.clanMembersListOnline)
			{
				this.listCounter++;
				// Only the displayed text has these substrings removed. Replace drops every
				// occurrence anywhere in the ID, not just a prefix, while the profile request
				// below still uses the unmodified key.
				this.tempPlayerID = keyValuePair.Key;
				this.tempPlayerID = this.tempPlayerID.Replace("simple", string.Empty);
				this.tempPlayerID = this.tempPlayerID.Replace("kong", string.Empty);
				GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
				// listCounter restarts at 0 each draw and is incremented before use, so rows are
				// numbered from 1 in dictionary enumeration order.
				if (GUILayout.Button(this.listCounter + ": " + this.tempPlayerID, new GUILayoutOption[]
				{
					GUILayout.Width(165f),
					GUILayout.Height((float)this.globalButtonHeight)
				}))
				{
					this.loginTitleMessage = "Processing Player Profile Request";
					// showProfiles is cleared and netPlayerProfileID is stored before the request,
					// and the profile screen reads that ID.
					GameManager.showProfiles = false;
					this.netPlayerProfileID = keyValuePair.Key;
					GameManager.thisInstance.RequestExtendedPlayerProfile(keyValuePair.Key);
					this.displayScreenType = GameManagerMenu.DisplayScreenTypes.NetPlayerProfile;
				}
				GUILayout.EndHorizontal();
			}
		}
		GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUI.DragWindow();
	}

	/// <summary>
	/// Shows online and offline members side by side as two vertical columns. Each column keeps its
	/// own counter, so both are numbered from 1.
	/// </summary>
	private void ClanMemberList(int id)
	{
		this.GobalTopButtonsNavigation();
		this.viewingIsClanMemberList = true;
		this.clanMembersListPosition = GUILayout.BeginScrollView(this.clanMembersListPosition, false, false, new GUILayoutOption[]
		{
			GUILayout.Height((float)this.globalScrollableAreaHeight)
		});
		// The top label gives only the combined total; each column header gives its own count.
		int totalMembers = GameManager.clanMembersListOnline.Count + GameManager.clanMembersListOffline.Count;
		GUILayout.Label(totalMembers.ToString() + " Total - " + this.loginTitleMessage, new GUILayoutOption[0]);
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		GUILayout.BeginVertical(new GUILayoutOption[0]);
		GUILayout.Label(GameManager.clanMembersListOnline.Count + " Online", new GUILayoutOption[0]);
		this.listCounter = 0;
		foreach (KeyValuePair<string, string> keyValuePair in GameManager.clanMembersListOnline)
		{
			this.listCounter++;
			this.tempPlayerID = keyValuePair.Key;
			this.tempPlayerID = this.tempPlayerID.Replace("simple", string.Empty);
			this.tempPlayerID = this.tempPlayerID.Replace("kong", string.Empty);
			GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
			if (GUILayout.Button(this.listCounter + ": " + this.tempPlayerID, new GUILayoutOption[]
			{
				GUILayout.Width(165f),
				GUILayout.Height((float)this.globalButtonHeight)
			}))
			{
				this.loginTitleMessage = "Processing Player Profile Request";
				GameManager.showProfiles = false;
				this.netPlayerProfileID = keyValuePair.Key;
				GameManager.thisInstance.RequestExtendedPlayerProfile(keyValuePair.Key);
				this.displayScreenType = GameManagerMenu.DisplayScreenTypes.NetPlayerProfile;
			}
			GUILayout.EndHorizontal();
			GUILayout.Space((float)this.globalButtonSpacer);
		}
		GUILayout.EndVertical();
		GUILayout.BeginVertical(new GUILayoutOption[0]);
		GUILayout.Label(GameManager.clanMembersListOffline.Count + " Offline", new GUILayoutOption[0]);
		this.listCounter2 = 0;
		foreach (KeyValuePair<string, string> keyValuePair in GameManager.clanMembersListOffline)
		{
			this.listCounter2++;
			this.tempPlayerID = keyValuePair.Key;
			this.tempPlayerID = this.tempPlayerID.Replace("simple", string.Empty);
			this.tempPlayerID = this.tempPlayerID.Replace("kong", string.Empty);
			GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
			if (GUILayout.Button(this.listCounter2 + ": " + this.tempPlayerID, new GUILayoutOption[]
			{
				GUILayout.Width(165f),
				GUILayout.Height((float)this.globalButtonHeight)
			}))
			{
				this.loginTitleMessage = "Processing Player Profile Request";
				GameManager.showProfiles = false;
				this.netPlayerProfileID = keyValuePair.Key;
				GameManager.thisInstance.RequestExtendedPlayerProfile(keyValuePair.Key);
				this.displayScreenType = GameManagerMenu.DisplayScreenTypes.NetPlayerProfile;
			}
			GUILayout.EndHorizontal();
			GUILayout.Space((float)this.globalButtonSpacer);
		}
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		GUILayout.EndScrollView();
		GUI.DragWindow();
	}

	/// <summary>
	/// Clan browser: a header with the result count and the current search range, a grid of letter
	/// buttons, a "Largest Clans" button, and one row per clan with a profile button.
	/// </summary>
	private void ClanList(int id)
	{
		this.GobalTopButtonsNavigation();
		this.clanListPosition = GUILayout.BeginScrollView(this.clanListPosition, false, false, new GUILayoutOption[]
		{
			GUILayout.Height((float)this.globalScrollableAreaHeight)
		});
		GUILayout.BeginVertical(new GUILayoutOption[0]);
		// Example header: 12 results between start and end values "B" and "C" read "12 Clans From
		// B To C - " followed by the status text.
		string clanListHeader = string.Empty;
		clanListHeader += GameManager.clanList.Count;
		clanListHeader += " Clans From ";
		clanListHeader += GameManager.clanSearchStart;
		clanListHeader += " To ";
		clanListHeader += GameManager.clanSearchEnd;
		clanListHeader += " - ";
		clanListHeader += this.loginTitleMessage;
		GUILayout.Label(clanListHeader, new GUILayoutOption[0]);
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		for (int i = 0; i < GameManager.AlphabetArray.Length; i++)
		{
			// Whenever GameManager.IsModulo(i, 9) is true the current row is closed and a new one
			// begun, which wraps the letter buttons across several rows. Begin/End stay balanced
			// because the row opened before the loop is closed after it.
			if (GameManager.IsModulo(i, 9))
			{
				GUILayout.EndHorizontal();
				GUILayout.Space(1f);
				GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			}
			if (GUILayout.Button(GameManager.AlphabetArray[i], new GUILayoutOption[]
			{
				GUILayout.Width(40f),
				GUILayout.Height((float)this.globalButtonHeight)
			}))
			{
				GameManager.clanSearchStart = GameManager.AlphabetArray[i];
				// The range ends at the next array entry. The last entry has no successor, so the
				// end is set to the literal string "null" rather than a null reference.
				if (i < GameManager.AlphabetArray.Length - 1)
				{
					GameManager.clanSearchEnd = GameManager.AlphabetArray[i + 1];
				}
				else
				{
					GameManager.clanSearchEnd = "null";
				}
				GameManager.thisInstance.RequestClanListByAlphabet();
				this.clanListPosition = new Vector2(0f, 0f);
				this.displayScreenType = GameManagerMenu.DisplayScreenTypes.ClanList;
			}
			GUILayout.Space(10f);
		}
		// Drawn inside the last letter row, so it sits beside the final letter buttons. It resets
		// the scroll position but leaves displayScreenType unchanged.
		if (GUILayout.Button("Largest Clans", new GUILayoutOption[]
		{
			GUILayout.Width(140f),
			GUILayout.Height((float)this.globalButtonHeight)
		}))
		{
			GameManager.thisInstance.RequestClanListByLargest();
			this.clanListPosition = new Vector2(0f, 0f);
		}
		GUILayout.EndHorizontal();
		this.listCounter = 0;
		// clanList maps an integer key to a clan name, and the same key is used to look up the
		// member count in clanListTotalMembers.
		foreach (KeyValuePair<int, string> keyValuePair in GameManager.clanList)
		{
			this.listCounter++;
			this.tempPlayerID = keyValuePair.Value;
			this.tempPlayerID = this.tempPlayerID.Replace("simple", string.Empty);
			this.tempPlayerID = this.tempPlayerID.Replace("kong", string.Empty);
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("PROFILE", new GUILayoutOption[]
			{
				GUILayout.Width(100f),
				GUILayout.Height((float)this.globalButtonHeight)
			}))
			{
				this.loginTitleMessage = "Processing Clan Profile Request";
				GameManager.showProfiles = false;
				// The profile request uses the unmodified clan name, not the stripped display
				// text.
				GameManager.thisInstance.RequestClanProfileByName(keyValuePair.Value);
				this.displayScreenType = GameManagerMenu.DisplayScreenTypes.ClanProfile;
			}
			GUILayout.Space(5f);
			string clanRowLabel = "# " + this.listCounter + "  -  ";
			// If the key has no member count, the number is left out and the label reads "# 2  -
			// Members  -  name".
			if (GameManager.clanListTotalMembers.ContainsKey(keyValuePair.Key))
			{
				clanRowLabel += GameManager.clanListTotalMembers[keyValuePair.Key];
			}
			clanRowLabel = clanRowLabel + " Members  -  " + this.tempPlayerID;
			GUILayout.Label(clanRowLabel, new GUILayoutOption[]
			{
				GUILayout.Width(270f)
			});
			GUILayout.EndHorizontal();
			GUILayout.Space((float)this.globalButtonSpacer);
		}
		GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUI.DragWindow();
	}

	/// <summary>
	/// Lets a clan member of rank 3 or higher accept or deny applicants. The guard is checked again
	/// here, so anyone else sees only an empty scroll area even if this screen is selected.
	/// </summary>
	private void ClanApplications(int id)
	{
		this.GobalTopButtonsNavigation();
		this.clanApplicationsListPosition = GUILayout.BeginScrollView(this.clanApplicationsListPosition, false, false, new GUILayoutOption[]
		{
			GUILayout.Height((float)this.globalScrollableAreaHeight)
		});
		if (GameManager.yourClanID != string.Empty && GameManager.yourClanRank >= 3)
		{
			int totalApplications = GameManager.clanApplicationsList.Count;
			GUILayout.Label(totalApplications.ToString() + " Total - " + this.loginTitleMessage, new GUILayoutOption[0]);
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			this.listCounter = 0;
			foreach (KeyValuePair<int, string> keyValuePair in GameManager.clanApplicationsList)
			{
				this.listCounter++;
				this.tempPlayerID = keyValuePair.Value;
				this.tempPlayerID = this.tempPlayerID.Replace("simple", string.Empty);
				this.tempPlayerID = this.tempPlayerID.Replace("kong", string.Empty);
				GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
				// Accept and Deny both pass the raw applicant string and set a status message; the
				// list itself is not changed here.
				if (GUILayout.Button("ACCEPT", new GUILayoutOption[]
				{
					GUILayout.Width(130f),
					GUILayout.Height((float)this.globalButtonHeight)
				}))
				{
					this.loginTitleMessage = "Processing Application Accept Request";
					GameManager.thisInstance.AcceptClanApplication(keyValuePair.Value);
				}
				GUILayout.Space(5f);
				if (GUILayout.Button("DENY", new GUILayoutOption[]
				{
					GUILayout.Width(130f),
					GUILayout.Height((float)this.globalButtonHeight)
				}))
				{
					this.loginTitleMessage = "Processing Application Deny Request";
					GameManager.thisInstance.DenyClanApplication(keyValuePair.Value);
				}
				GUILayout.Space(5f);
				GUILayout.Label(this.listCounter + ": " + this.tempPlayerID, new GUILayoutOption[0]);
				GUILayout.EndHorizontal();
				GUILayout.Space((float)this.globalButtonSpacer);
			}
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
		}
		GUILayout.EndScrollView();
		GUI.DragWindow();
	}

	/// <summary>
	/// Clan creation form. BACK refreshes the online member list and your own extended profile
	/// before returning to the clan menu, so the hub shows current data.
	/// </summary>
	private void ClanCreator(int id)
	{
		this.GobalTopButtonsNavigation();
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		if (GUILayout.Button("BACK", new GUILayoutOption[]
		{
			GUILayout.Width(230f),
			GUILayout.Height((float)this.globalActionButtonHeight)
		}))
		{
			GameManager.thisInstance.RequestClanMembersListOnline(GameManager.yourClanID);
			GameManager.thisInstance.RequestExtendedPlayerProfile(GameManager.yourPlayerID);
			this.displayScreenType = GameManagerMenu.DisplayScreenTypes.ClanMenu;
		}
		GUILayout.Space(10f);
		// When allowClanCreationButton is false, short-circuiting skips GUILayout.Button, so the
		// button is not drawn at all rather than drawn disabled.
		if (GameManager.allowClanCreationButton && GUILayout.Button("CREATE CLAN", new GUILayoutOption[]
		{
			GUILayout.Width(230f),
			GUILayout.Height((float)this.globalActionButtonHeight)
		}))
		{
			// The arguments go in the order name, tag, description, web site, which differs from
			// the order the fields appear on screen.
			this.gameManager.CreateClan(this.clanNameInputField, this.clanTagInputField, this.clanDescriptionInputField, this.clanWebSiteInputField);
			this.loginTitleMessage = "Processing: Requesting Clan Creation";
			// Clearing the flag after one click blocks repeat submissions until something sets it
			// true again.
			GameManager.allowClanCreationButton = false;
		}
		GUILayout.EndHorizontal();
		GUILayout.Label(this.loginTitleMessage, new GUILayoutOption[0]);
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		GUILayout.Label("Clan Name:", new GUILayoutOption[0]);
		GUILayout.Label("Tag:", new GUILayoutOption[0]);
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		// Naming the next control lets focus be set or queried by name through GUI.FocusControl
		// and GUI.GetNameOfFocusedControl.
		GUI.SetNextControlName("clanNameInputField");
		// The second TextField argument is the maximum length: 22 for the name, 4 for the tag, 80
		// for the web site and 128 for the description.
		this.clanNameInputField = GUILayout.TextField(this.clanNameInputField, 22, new GUILayoutOption[]
		{
			GUILayout.Width(230f)
		});
		GUILayout.Space(6f);
		GUI.SetNextControlName("clanTagInputField");
		this.clanTagInputField = GUILayout.TextField(this.clanTagInputField, 4, new GUILayoutOption[]
		{
			GUILayout.Width(230f)
		});
		GUILayout.EndHorizontal();
		GUILayout.Space(6f);
		GUILayout.Label("Web Site:", new GUILayoutOption[0]);
		GUILayout.Space(6f);
		GUI.SetNextControlName("clanWebSiteInputField");
		this.clanWebSiteInputField = GUILayout.TextField(this.clanWebSiteInputField, 80, new GUILayoutOption[]
		{
			GUILayout.Width(470f)
		});
		GUILayout.Space(6f);
		GUILayout.Label("Description:", new GUILayoutOption[0]);
		GUILayout.Space(6f);
		GUI.SetNextControlName("clanDescriptionInputField");
		this.clanDescriptionInputField = GUILayout.TextField(this.clanDescriptionInputField, 128, new GUILayoutOption[]
		{
			GUILayout.Width(470f)
		});
		GUI.DragWindow();
	}

	/// <summary>
	/// Steps the lighting quality index one place, back when passedBool is false and forward when
	/// true, and wraps at both ends. With three entries, stepping back from 0 gives 2 and stepping
	/// forward from 2 gives 0.
	/// </summary>
	private void QualityLighting(bool passedBool)
	{
		if (!passedBool)
		{
			QualityManager.lightingQualitySelectedID--;
			if (QualityManager.lightingQualitySelectedID < 0)
			{
				QualityManager.lightingQualitySelectedID = QualityManager.lightingQuality.Length - 1;
			}
		}
		else
		{
			QualityManager.lightingQualitySelectedID++;
			if (QualityManager.lightingQualitySelectedID > QualityManager.lightingQuality.Length - 1)
			{
				QualityManager.lightingQualitySelectedID = 0;
			}
		}
	}

	/// <summary>
	/// Same wrap-around step as QualityLighting, applied to the camera draw distance index and
	/// array. With four entries, stepping forward from 3 gives 0.
	/// </summary>
	private void QualityCameraDrawDistance(bool passedBool)
	{
		if (!passedBool)
		{
			QualityManager.cameraDrawDistanceSelectedID--;
			if (QualityManager.cameraDrawDistanceSelectedID < 0)
			{
				QualityManager.cameraDrawDistanceSelectedID = QualityManager.cameraDrawDistance.Length - 1;
			}
		}
		else
		{
			QualityManager.cameraDrawDistanceSelectedID++;
			if (QualityManager.cameraDrawDistanceSelectedID > QualityManager.cameraDrawDistance.Length - 1)
			{
				QualityManager.cameraDrawDistanceSelectedID = 0;
			}
		}
	}
}
