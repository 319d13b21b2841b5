/*
 * Drives the start scene's login screens with console commands and checks the screen type shown,
 * its text and GameManager's user fields. Account, guest, register and recovery are tested against
 * the in-process server. StartAs rebuilds the scene as a given build target to act as a new
 * launch. This supports the Kongregate tests and the check that saved details survive a restart.
 * One Kongregate test stops the server to show the retry screen, then brings a new one up on the
 * same HTTP port.
 */
using System.Text.RegularExpressions;
using PlayerIOClient;
using UnityEngine;
using Xunit;

// The login screens on the start's scene against the in-process server: account, guest, register,
// password recovery, Kongregate and the saved details, driven with the console's commands.
public class LoginTests : Harness
{
	/// <summary>
	/// Status text that Shows waits for once a login has reached the server list.
	/// </summary>
	const string ServerList = "Update to Server List was Successful";

	static GameManagerMenu.DisplayScreenTypes Showing
	{
		get { return GameManagerMenu.thisInstance.displayScreenType; }
	}

	// The game started again, as a build of this target would start.
	static void StartAs(GameManager.BuildTargetTypes target)
	{
		// Fresh resets first, then Build runs with the target swapped in. finally puts UnityEditor
		// back even if Build throws, so later tests do not run as another target. Two frames
		// follow before the test goes on.
		Fresh();
		Scene.buildTarget = target;
		try
		{
			Scene.Build();
		}
		finally
		{
			Scene.buildTarget = GameManager.BuildTargetTypes.UnityEditor;
		}
		Engine.Frames(2);
	}

	[Fact]
	public void AccountLoginShowsTheServerListAndAWrongPasswordTheError()
	{
		Register("alice");
		Cmd("type 5 alice");
		Cmd("key Return");
		// Return with only a user name typed leaves the login screen up.
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.LoginScreen, Showing);

		Cmd("type 6 nope");
		Cmd("click Login");
		// A wrong password keeps the login screen, shows the server's error text and adds the
		// failure line.
		Shows("Wrong password for alice");
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.LoginScreen, Showing);
		Assert.Contains("Login has Failed - Please Try Again", Screen());

		Cmd("type 6 pw");
		Cmd("key Return");
		Shows(ServerList);
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.ServerList, Showing);
		Assert.Equal("alice", GameManager.userid);
	}

	[Fact]
	public void PlayAsGuestConnectsAsAGuestNumber()
	{
		Cmd("click Play as Guest");
		Shows(ServerList);
		Assert.Matches(new Regex("^Guest[0-9]+$"), GameManager.userid);
		Assert.True(GameManager.isLoggedInAsGuest);
	}

	[Fact]
	public void RegisterMakesTheAccountAndATakenNameStaysOnTheRegisterScreen()
	{
		Register("carol");
		Cmd("click Register");
		Cmd("type 5 carol");
		Cmd("type 6 pw");
		Cmd("type 8 dave@example.com");
		Cmd("click Register");
		Shows("The user name carol is taken.");
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.RegisterScreen, Showing);
		Assert.Contains("Registration has Failed - Please Try Again", Screen());

		Cmd("type 5 dave");
		Cmd("click Register");
		Shows(ServerList);
		Assert.Equal("dave", GameManager.userid);
		// The account registered through the screens also works directly through SimpleConnect;
		// Run returns whatever done received, a Client on success.
		Assert.IsAssignableFrom<Client>(Run(done => PlayerIO.QuickConnect.SimpleConnect("game", "dave", "pw", null, c => done(c), e => done(e))));
	}

	[Fact]
	public void PasswordRecoveryAnswersAKnownUserAndRefusesAnUnknownOne()
	{
		Register("erin");
		Cmd("click Register");
		Cmd("click Password Recovery");
		Cmd("type 4 nobody");
		Cmd("click Recover Password");
		Shows("Unknown user nobody");
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.PasswordRecoveryScreen, Showing);
		Assert.Contains("Password Recovery has Failed - Please Try Again", Screen());

		Cmd("type 4 erin");
		Cmd("click Recover Password");
		Shows("Password Recovery Email Sent To You");
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.LoginScreen, Showing);
	}

	[Fact]
	public void KongregateLoginFailsAndRetriesEveryTenSeconds()
	{
		StartAs(GameManager.BuildTargetTypes.WebPlayerKongregate);
		Assert.Contains("kongregateUnitySupport.initAPI('PlayerIOSettings', 'OnKongregateAPILoaded')", string.Join("\n", Engine.Log));
		Assert.Contains("Detecting Auto Login Options", Screen());
		// The port is kept so a new server can return on it; with the server stopped, each login
		// attempt fails.
		int port = Server.HttpPort;
		Server.Stop();

		Cmd("sendmessage PlayerIOSettings OnKongregateAPILoaded 42|kim|token42");
		Shows("Login Attempt #1 Failed, Retrying in 10 seconds");
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.LoginFailedRetryingScreen, Showing);
		// Nine seconds on, the first failure text is still shown, and Shows then waits for the
		// second attempt to fail.
		Cmd("wait 9");
		Assert.Contains("Login Attempt #1 Failed", Screen());
		Shows("Login Attempt #2 Failed");

		// A server back on the same port lets a later retry succeed; it is stopped in finally.
		GameServer.Server back = new GameServer.Server();
		back.Start(port, 0);
		try
		{
			Shows(ServerList);
			// The callback's argument is split on '|': 42 becomes userid and kim becomes username.
			Assert.Equal("42", GameManager.userid);
			Assert.Equal("kim", GameManager.username);
		}
		finally
		{
			back.Stop();
		}
	}

	[Fact]
	public void KongregateGuestPlaysAsGuest()
	{
		StartAs(GameManager.BuildTargetTypes.WebPlayerKongregate);
		// Id 0 with the name Guest and an empty token leads to a guest login.
		Cmd("sendmessage PlayerIOSettings OnKongregateAPILoaded 0|Guest|");
		Shows(ServerList);
		Assert.Matches(new Regex("^Guest[0-9]+$"), GameManager.userid);
		Assert.True(GameManager.isLoggedInAsGuest);
	}

	[Fact]
	public void SavedDetailsComeBackAtTheNextStartAndUnsavedOnesAreEmpty()
	{
		Register("frank");
		// Control 12 turns saving on before logging in, so the next start shows the details filled
		// in with both flags set.
		Cmd("click 12");
		Cmd("type 5 frank");
		Cmd("type 6 pw");
		Cmd("click Login");
		Shows(ServerList);

		StartAs(GameManager.BuildTargetTypes.UnityEditor);
		string screen = Screen();
		Assert.Contains("TextField      \"frank\"", screen);
		// One '*' per character, so "pw" shows as two.
		Assert.Contains("PasswordField  \"**\"", screen);
		Assert.True(GameManagerMenu.thisInstance.saveUserName && GameManagerMenu.thisInstance.autoLogin);

		// Clicking 12 and then 9 clears both flags, so the following start shows empty fields.
		Cmd("click 12");
		Cmd("click 9");
		Cmd("click Login");
		Shows(ServerList);

		StartAs(GameManager.BuildTargetTypes.UnityEditor);
		screen = Screen();
		Assert.Contains("TextField      \"\"", screen);
		Assert.Contains("PasswordField  \"\"", screen);
		Assert.False(GameManagerMenu.thisInstance.saveUserName || GameManagerMenu.thisInstance.autoLogin);
	}
}
