/*
 * Drives the game's scenes through Program.Load and text commands sent to Program.Run, then checks
 * the active scene, UI objects, PlayerPrefs values and captured output. PlayerPrefs values that a
 * scene reads are set before the scene is loaded, and later checks read what the commands stored
 * there. The Play helper sets the chosen level and player, then loads Splash and Game_Play. The
 * banner test answers one HTTP request from a local TCP listener and advances game time until the
 * banner reacts.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The scenes as the example builds them, played with the commands that it takes.
public class SceneTests : EngineTest
{
	/// <summary>
	/// Returns the name of the active scene, which the tests check after commands that switch
	/// scenes.
	/// </summary>
	static string Scene()
	{
		return SceneManager.GetActiveScene().name;
	}

	[Fact]
	public void SplashShowsAnAdAfter5SecondsAndTheMainMenuAfter10()
	{
		Program.Load("Splash");
		// Timing trace: at 4.9 s nothing is shown yet, and the next 0.2 s passes the 5 s mark, so
		// the ad appears. Another 4.8 s reaches 9.9 s and Splash is still active; a further 0.2 s
		// passes 10 s and Main_Menu is loaded.
		Assert.Equal("", Output(() => Program.Run("wait 4.9")));
		Assert.Equal("N_FacebookAds ad shown|", Output(() => Program.Run("wait 0.2")));
		Program.Run("wait 4.8");
		Assert.Equal("Splash", Scene());
		Program.Run("wait 0.2");
		Assert.Equal("Main_Menu", Scene());
	}

	[Fact]
	public void MainMenuShowsTheCashOpensAndClosesItsPanelsQuitsAndLoadsLevelSelection()
	{
		PlayerPrefs.SetInt("TotalCash", 7500);
		Program.Load("Main_Menu");
		MainMenuController menu = Object.FindObjectOfType<MainMenuController>();
		Assert.Equal("7500", menu.rewardText.text);
		// Commands 1 and 3 leave both panels open, 2 and 4 leave both closed, 5 raises
		// Application.quitting and 0 switches scenes.
		Program.Run("MainMenuController.menuController 1");
		Program.Run("MainMenuController.menuController 3");
		Assert.True(menu.settingsPanel.activeSelf && menu.exitPanel.activeSelf);
		Program.Run("MainMenuController.menuController 2");
		Program.Run("MainMenuController.menuController 4");
		Assert.False(menu.settingsPanel.activeSelf || menu.exitPanel.activeSelf);
		bool quit = false;
		Action onQuit = () => quit = true;
		// The handler is removed right after command 5, so later quitting events cannot reach this
		// local flag.
		Application.quitting += onQuit;
		Program.Run("MainMenuController.menuController 5");
		Application.quitting -= onQuit;
		Assert.True(quit);
		Program.Run("MainMenuController.menuController 0");
		Assert.Equal("Level_Selection", Scene());
	}

	[Fact]
	public void LevelSelectionEnablesTheBeatenLevelsAndTheNextAndStoresTheChoice()
	{
		PlayerPrefs.SetInt("unlockLevels", 3);
		Program.Load("Level_Selection");
		// With unlockLevels at 3, buttons 0 to 3 are enabled and button 4 is disabled: the three
		// beaten levels plus the next one.
		Assert.Equal(new[] { true, true, true, true, false }, Object.FindObjectOfType<LevelSelectionController>().levelButtons.Take(5).Select(b => b.interactable));
		Program.Run("LevelSelectionController.levelsController 2");
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedLevel"));
		Program.Run("LevelSelectionController.gamePlayScene");
		Assert.Equal("Player_Selection", Scene());
	}

	[Fact]
	public void NextAndPreviousKeepOneModelShownStopAtTheEndsAndStoreTheModelShown()
	{
		PlayerPrefs.SetInt("SelectedPlayer", 2);
		Program.Load("Player_Selection");
		PlayerSelectionController players = Object.FindObjectOfType<PlayerSelectionController>();
		// SelectedPlayer was preset to 2 but reads 0 after loading, so opening the scene resets
		// the choice to the first model.
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedPlayer"));
		// Two Next steps go from model 0 to model 2, the last of three, which disables Next; two
		// Previous steps return to model 0 and disable Previous.
		Program.Run("PlayerSelectionController.playerSelection 2");
		Program.Run("PlayerSelectionController.playerSelection 2");
		Assert.Equal(new[] { false, false, true }, players.playersList.Select(p => p.activeSelf));
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedPlayer"));
		Assert.False(players.nextButton.interactable);
		Program.Run("PlayerSelectionController.playerSelection 3");
		Program.Run("PlayerSelectionController.playerSelection 3");
		Assert.Equal(new[] { true, false, false }, players.playersList.Select(p => p.activeSelf));
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedPlayer"));
		Assert.False(players.preButton.interactable);
	}

	[Fact]
	public void APurchaseTakesThePriceAndSavesThePlayerOnlyWithEnoughCash()
	{
		PlayerPrefs.SetInt("TotalCash", 12000);
		Program.Load("Player_Selection");
		PlayerSelectionController players = Object.FindObjectOfType<PlayerSelectionController>();
		// 12000 falling to 7000 shows that player 0 costs 5000. Player 1 then fails with 7000
		// left, so nothing is deducted or saved for it. Reloading the scene checks that the lock
		// states are rebuilt from the saved keys.
		Program.Run("PlayerSelectionController.unLockButtons 0");
		Assert.True(players.purchaseSuccessfullyPanel.activeSelf);
		Assert.False(players.lockButtons[0].activeSelf);
		Assert.Equal(7000, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(1, PlayerPrefs.GetInt("Player1"));
		Program.Run("PlayerSelectionController.unLockButtons 1");
		Assert.True(players.notEnoughtCashPanel.activeSelf);
		Assert.True(players.lockButtons[1].activeSelf);
		Assert.Equal(7000, PlayerPrefs.GetInt("TotalCash"));
		Assert.False(PlayerPrefs.HasKey("Player2"));
		Program.Load("Player_Selection");
		players = Object.FindObjectOfType<PlayerSelectionController>();
		Assert.False(players.lockButtons[0].activeSelf);
		Assert.True(players.lockButtons[1].activeSelf);
	}

	// The game play scene after the splash, so that the sound controller is there.
	static GamePlayController Play(int level, int player)
	{
		// Both values are stored before loading, so the controller can read them when it spawns
		// the player and picks the level.
		PlayerPrefs.SetInt("SelectedLevel", level);
		PlayerPrefs.SetInt("SelectedPlayer", player);
		Program.Load("Splash");
		Program.Load("Game_Play");
		return Object.FindObjectOfType<GamePlayController>();
	}

	[Fact]
	public void StartSpawnsTheChosenPlayerAtItsLevelAndTheCountdownStartsWhenTheObjectiveCloses()
	{
		GamePlayController game = Play(3, 1);
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		Assert.Equal("Player 1(Clone)", player.name);
		// The spawn point is chosen by the level index, here 3.
		Assert.Equal(game.playerPositions[3].transform.position, player.transform.position);
		Assert.True(game.levelsList[3].activeSelf && game.objectivePanel.activeSelf);
		Assert.NotEmpty(game.objectiveText.text);
		Program.Run("wait 1");
		// The timer text stays empty while the objective panel is open; command 1 closes it.
		// Within 0.4 s the display then reads 01:59, so the count starts from two minutes.
		Assert.Equal("", game.minutesText.text);
		Program.Run("GamePlayController.gameController 1");
		Program.Run("wait 0.4");
		Assert.Equal("01:59", game.minutesText.text + ":" + game.secondsText.text);
	}

	[Fact]
	public void TimeUpOpensTheFailedPanelOnce()
	{
		GamePlayController game = Play(0, 0);
		Program.Run("GamePlayController.gameController 1");
		// 125 s is past the two-minute limit. Splitting the output on '|' and using Assert.Single
		// requires exactly one "gameOver plays" entry.
		string output = Output(() => Program.Run("wait 125"));
		Assert.True(game.levelFailedPanel.activeSelf);
		Assert.Single(output.Split('|'), "gameOver plays");
	}

	[Fact]
	public void HittingLevelCompleteCompletesTheLevelAndFreezesThePlayer()
	{
		// Completing level 2 with unlockLevels at 2 raises both unlockLevels and SelectedLevel to
		// 3, and adds levelCompleteReward[2] to the starting 100. Replaying level 1 afterwards
		// leaves unlockLevels at 3. Level 20 checks that the reward text also uses the high index.
		PlayerPrefs.SetInt("unlockLevels", 2);
		PlayerPrefs.SetInt("TotalCash", 100);
		GamePlayController game = Play(2, 0);
		Program.Run("hit LevelComplete");
		Assert.True(game.levelCompletePanel.activeSelf);
		Assert.True(GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(3, PlayerPrefs.GetInt("unlockLevels"));
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.Equal(100 + game.levelCompleteReward[2], PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(game.levelCompleteReward[2].ToString(), game.rewardText.text);
		Play(1, 0);
		Program.Run("hit LevelComplete");
		Assert.Equal(3, PlayerPrefs.GetInt("unlockLevels"));
		game = Play(20, 0);
		Program.Run("hit LevelComplete");
		Assert.Equal(game.levelCompleteReward[20].ToString(), game.rewardText.text);
	}

	[Fact]
	public void HittingStuntfailFailsTheLevelAndStopsTheCountdown()
	{
		GamePlayController game = Play(0, 0);
		Program.Run("GamePlayController.gameController 1");
		Program.Run("hit stuntfail");
		Assert.True(game.levelFailedPanel.activeSelf);
		Assert.True(GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic);
		// After the stunt failure, 125 s of game time no longer runs the timer out to the
		// game-over sound.
		Assert.DoesNotContain("gameOver plays", Output(() => Program.Run("wait 125")));
	}

	[Fact]
	public void PauseAllButStopsTheCountdownResumeRestoresItAndRestartReloads()
	{
		GamePlayController game = Play(0, 0);
		Program.Run("GamePlayController.gameController 1");
		// Command 6 pauses the game, so after 61 s the minutes still read 02. Command 7 resumes
		// it, and 61 s takes 2:00 down to 0:59, which reads 00. Restarting from the paused state
		// reloads Game_Play with a new controller and with Time.timeScale back at 1.
		Program.Run("GamePlayController.gameController 6");
		Program.Run("wait 61");
		Assert.Equal("02", game.minutesText.text);
		Program.Run("GamePlayController.gameController 7");
		Program.Run("wait 61");
		Assert.Equal("00", game.minutesText.text);
		Program.Run("GamePlayController.gameController 6");
		Program.Run("GamePlayController.gameController 4");
		Assert.Equal("Game_Play", Scene());
		Assert.NotSame(game, Object.FindObjectOfType<GamePlayController>());
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheBannerShowsOnceTheAnswerArrivesAndItsClickOpensTheStorePage()
	{
		// Port 0 lets the system pick a free port, which is then read back to build WWW_BASE_URL.
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		Environment.SetEnvironmentVariable("WWW_BASE_URL", "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
		Task<string> request = Task.Run(() =>
		{
			using Socket client = server.AcceptSocket();
			byte[] buffer = new byte[4096];
			// The received text is returned so the test can check the request line.
			string received = Encoding.ASCII.GetString(buffer, 0, client.Receive(buffer));
			string body = "{\"bit\": 1, \"pakagenname\": \"com.example.game\", \"url\": \"\"}";
			// Content-Length uses the string length; the ASCII body has one byte per character, so
			// the two match.
			client.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body));
			return received;
		});
		Program.Load("Main_Menu");
		Transform banner = Object.FindObjectOfType<crosspromobanner>().transform;
		Assert.False(banner.GetChild(0).gameObject.activeSelf || banner.GetChild(1).gameObject.activeSelf);
		// Result blocks until the listener has accepted and answered the banner's request.
		Assert.StartsWith("GET /scrape/data ", request.Result);
		// The answer is handled asynchronously, so the loop runs up to 100 rounds of 20 ms of real
		// time plus 0.1 s of game time. It stops as soon as the second child becomes active.
		for (int i = 0; i < 100 && !banner.GetChild(1).gameObject.activeSelf; i++)
		{
			Thread.Sleep(20);
			Program.Run("wait 0.1");
		}
		server.Stop();
		Assert.True(banner.GetChild(0).gameObject.activeSelf && banner.GetChild(1).gameObject.activeSelf);
		// The click opens the store page built from the package name in the response.
		Assert.StartsWith("OpenURL https://play.google.com/store/apps/details?id=com.example.game|", Output(() => Program.Run("crosspromobanner.BannerClick")));
	}
}
