/*
 * Draws the clan profile window with Unity's immediate-mode GUI, reading every field from static
 * GameManager profile state. When profiles are shown, it lists the clan's details and, for
 * signed-in non-guest players without a clan, offers an apply button. Applying clears
 * showApplyButtons, so later frames show a confirmation label instead of the button.
 */
using UnityEngine;
using PlayerIOClient;
using System;

public partial class GameManagerMenu : MonoBehaviour {
	
	//infovisual ClanProfiles
	void ClanProfile(int id)
	{
		GobalTopButtonsNavigation();
		
		
		// The scroll position is kept in a field so it persists between GUI passes; the matching
		// EndScrollView at the end must run on every path.
		clanProfileListPosition = GUILayout.BeginScrollView(clanProfileListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
		
		GUILayout.Label( loginTitleMessage );
		
		if ( GameManager.showProfiles == true )
		{	

			GUILayout.BeginHorizontal();           
			GUILayout.BeginVertical();
			GUILayout.Label( "[ " + GameManager.profileClanTag + " ] " + GameManager.profileClanName); 
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			GUILayout.Space(5);

			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			tempPlayerID = GameManager.profileClanCreator;
			// Replace removes every occurrence anywhere in the ID, so "simpleBob" becomes "Bob"
			// before display.
			tempPlayerID = tempPlayerID.Replace("simple", string.Empty);
			tempPlayerID = tempPlayerID.Replace("kong", string.Empty);
			GUILayout.Label( "Founder: " + tempPlayerID); 
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			GUILayout.Space(5);            

			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			GUILayout.Label( "Date: " + GameManager.profileClanDate ); 
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			GUILayout.Space(5);

			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			GUILayout.Label( "Site: " + GameManager.profileClanWebSite ); 
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			GUILayout.Space(5);

			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			GUILayout.Label( "Description: " + GameManager.profileClanDescription ); 
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			GUILayout.Space(5);

			// This horizontal group holds three side-by-side columns (members, game servers, voice
			// servers) and stays open until the EndHorizontal after the voice server label.
			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			GUILayout.Label( "Members: " + GameManager.profileClanTotalMembers.ToString() + " / " + GameManager.profileClanMaximumMembers.ToString() ); 
			GUILayout.EndVertical();
			GUILayout.Space(5);

			GUILayout.BeginVertical();
			GUILayout.Label( "Game Servers: " + GameManager.profileClanGameServers.ToString() ); 
			GUILayout.EndVertical();
			GUILayout.Space(5);
			
			GUILayout.BeginVertical();
			GUILayout.Label( "Voice Servers: " + GameManager.profileClanVoiceServers.ToString() ); 
			GUILayout.EndVertical();
			
			GUILayout.EndHorizontal();

			// The apply controls appear only when the viewer has no clan, since an empty clan ID
			// marks that state.
			if (GameManager.yourClanID == string.Empty )
			{
				if ( GameManager.yourPlayerID.StartsWith("Guest") == false )
				{	
					if ( showApplyButtons == true )
					{
						globalButtonWidth_assigned = globalButtonWidth_1;
			
						GUILayout.BeginHorizontal();
						if ( GUILayout.Button( "APPLY TO CLAN", GUILayout.Width( globalButtonWidth_assigned ), GUILayout.Height( globalButtonHeight ) ) )
						{  
							GameManager.thisInstance.ApplyToClan( GameManager.profileClanID );
							// Clearing the flag swaps the button for the confirmation label on the
							// next pass, preventing repeated applications from this view.
							showApplyButtons = false;	
						} 
						GUILayout.EndHorizontal();                      
					}
					else
					{
						GUILayout.Label( "New Application Sent and Deleted all old Applications." );
					}
				} 
				else
				{
					GUILayout.Label( "Guests cannot Join Clans." );
				}
			}
		}

		GUILayout.EndScrollView();
			
		// DragWindow comes last so controls drawn above take their clicks first.
		GUI.DragWindow();
	}
}
