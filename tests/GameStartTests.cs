/*
 * Runs the start scene with no server, using a PlayerPrefs file of its own for each test instance.
 * The constructor points PlayerPrefs at that file before each start, and Dispose restores the
 * default path.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The start's scene on the engine's player loop, driven with the console's commands.
public class GameStartTests : IDisposable
{
	/// <summary>
	/// The Guid keeps one test's saved settings away from every other test.
	/// </summary>
	readonly string prefs = Path.Combine(Path.GetTempPath(), "GameStartTests-" + Guid.NewGuid().ToString("N") + ".txt");

	public GameStartTests()
	{
		PlayerPrefs.path = prefs;
		Start();
	}

	public void Dispose()
	{
		PlayerPrefs.path = "PlayerPrefs.txt";
		File.Delete(prefs);
	}

	static void Start()
	{
		// Two frames let the first screen be drawn before a test reads it.
		Harness.Fresh();
		Scene.Build();
		Engine.Frames(2);
	}

	static bool Drawn(string screen, string kind, string text)
	{
		// The kind and the quoted text must be on the same line.
		return screen.Split('\n').Any(line => line.Contains(" " + kind + " ") && line.Contains("\"" + text + "\""));
	}

	[Fact]
	public void StartShowsTheLoginScreen()
	{
		string screen = Engine.Command("screen");

		Assert.Same(GameObject.Find("PlayerIOSettings").GetComponent<GameManager>(), GameManager.thisInstance);
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.LoginScreen, GameManagerMenu.thisInstance.displayScreenType);
		Assert.True(Drawn(screen, "TextField", ""), screen);
		Assert.True(Drawn(screen, "PasswordField", ""), screen);
		foreach (string button in new[] { "Login", "Play as Guest", "Register" })
			Assert.True(Drawn(screen, "Button", button), button + " missing:\n" + screen);
		Assert.Equal(2, screen.Split('\n').Count(line => line.Contains(" Toggle ")));
	}

	[Fact]
	public void SavedUsernameComesBackAtTheNextStart()
	{
		string api = Environment.GetEnvironmentVariable("PLAYERIO_API");
		// The login needs no answer; the test checks only what the game has saved by the next
		// start.
		Environment.SetEnvironmentVariable("PLAYERIO_API", "http://127.0.0.1:9/api");
		try
		{
			Engine.Command("type 5 alice");
			Engine.Frames(1);
			Engine.Command("type 6 secret");
			Engine.Frames(1);
			Engine.Command("click 9");
			Engine.Frames(1);
			Engine.Command("click Login");
			Engine.Frames(1);

			// A second start reads the same prefs file, as a new launch of the program would.
			Start();
			string screen = Engine.Command("screen");
			Assert.True(Drawn(screen, "TextField", "alice"), screen);
			Assert.True(Drawn(screen, "PasswordField", ""), "the password is kept only with Save Password:\n" + screen);
			Assert.True(GameManagerMenu.thisInstance.saveUserName);
		}
		finally
		{
			// Restored even when an assert fails, so later tests see their own API address.
			Environment.SetEnvironmentVariable("PLAYERIO_API", api);
		}
	}
}
