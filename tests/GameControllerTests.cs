/*
 * Drives GameController in the gameplay scene that Gameplay loads, then advances frames with
 * Host.Step or Host.Run and checks panels, time scale, audio volume and saved prefs. Each test
 * steps one frame so Start has run before any button method is called. Buttons are reached either
 * by calling the controller's method directly or by name through GameplayScene.Press. Static
 * values such as headshotnumber, bulletremaining and AudioListener.volume are set before that
 * first frame, so the assertions show what Start or Update wrote over them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// GameController in the gameplay scene, its buttons pressed as UI Buttons would.
/// </summary>
public class GameControllerTests : EngineTest
{
	[Fact]
	public void LevelStartSetsManualShootingAndTheFirstLevel()
	{
		GameController gc = Gameplay();
		// Nonzero headshots and zero volume are set before Start, so the assertions below show
		// that level start resets the count to 0 and the volume to 1.
		GameController.headshotnumber = 4;
		AudioListener.volume = 0;
		// One frame runs Start, which picks manual shooting: both mode buttons hidden, the fire
		// button shown and the pointer's auto check on.
		Host.Step();
		Assert.True(Pointer.autocheck);
		Assert.False(gc.manualshoot.activeSelf);
		Assert.False(gc.autoshoot.activeSelf);
		Assert.True(gc.firebutton.activeSelf);
		Assert.Equal(0, GameController.headshotnumber);
		Assert.True(gc.message.activeSelf);
		Assert.Equal(1, AudioListener.volume);
		// With no level saved beforehand, Start leaves level 1 both in the prefs and in
		// LoadedLevel.
		Assert.Equal(1, PlayerPrefs.GetInt(PP.LevelToLoadPrefs));
		Assert.Equal(1, GameController.LoadedLevel);
		// The controller's input reference must be the InputControl found on the player object
		// itself.
		Assert.Same(gc.playerGameobject.GetComponent<InputControl>(), gc.inputCont);
	}

	[Fact]
	public void MessageHideRestartsTime()
	{
		GameController gc = Gameplay();
		Host.Step();
		// Time is stopped by hand so the test can see messagehide restart it.
		Time.timeScale = 0;
		gc.messagehide();
		Assert.False(gc.message.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ShootingModesSetTheButtonsAndPointer()
	{
		GameController gc = Gameplay();
		Host.Step();
		// AutoShooting hides the fire button and clears the pointer's auto check, and
		// ManualShooting restores both; each hides its own mode button.
		gc.AutoShooting();
		Assert.False(gc.autoshoot.activeSelf);
		Assert.False(gc.firebutton.activeSelf);
		Assert.False(Pointer.autocheck);
		gc.ManualShooting();
		Assert.False(gc.manualshoot.activeSelf);
		Assert.True(gc.firebutton.activeSelf);
		Assert.True(Pointer.autocheck);
	}

	[Fact]
	public void TutorialShowsOnLevelOneOnly()
	{
		// Level 2 is saved, so hideBanner skips the tutorial and leaves time running. Switching
		// the saved level to 1 without reloading then shows the tutorial, so hideBanner reads the
		// prefs on each call.
		GameController gc = Gameplay(2);
		Host.Step();
		gc.hideBanner();
		Assert.False(gc.tutorialPanel.activeSelf);
		Assert.Equal(1, Time.timeScale);
		PlayerPrefs.SetInt(PP.LevelToLoadPrefs, 1);
		gc.hideBanner();
		Assert.True(gc.tutorialPanel.activeSelf);
		// While the tutorial is shown, time stays stopped until hideTutorial restarts it.
		Assert.Equal(0, Time.timeScale);
		gc.hideTutorial();
		Assert.False(gc.tutorialPanel.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void BulletLabelShowsRemainingBullets()
	{
		GameController gc = Gameplay();
		// Set before the first frame; the label then shows the count as plain digits.
		GameController.bulletremaining = 17;
		Host.Step();
		Assert.Equal("17", gc.leftbullet.text);
	}

	[Fact]
	public void WinShowsStatsTwoSecondsLaterAndBanksCash()
	{
		// Level 3 is both saved and unlocked, so a win unlocks level 4 at once, before the two
		// second delay.
		GameController gc = Gameplay(3);
		PlayerPrefs.SetInt(PP.UnlockedLevelPrefs, 3);
		PlayerPrefs.SetInt(PP.CashPrefs, 50);
		Host.Step();
		// The counts are set after Start, because Start resets the headshot count.
		LevelHandler.killcount = 8;
		GameController.headshotnumber = 3;
		gc.ShowGameWinDialogue();
		Assert.Equal(4, PlayerPrefs.GetInt(PP.UnlockedLevelPrefs));
		// The panel is still hidden at 1.9 s and shown by 2.1 s.
		Host.Run(1.9f);
		Assert.False(gc.winPanel.activeSelf);
		Host.Run(0.2f);
		Assert.True(gc.winPanel.activeSelf);
		// 8 kills at 100 each give 800, and 3 headshots at 50 each give 150, for 950 in all; added
		// to the banked 50, that makes 1000.
		Assert.Equal(new[] { "8", "800", "3", "150", "950" }, new[] { gc.Totalkill, gc.totalkillcash, gc.headshot, gc.headshotcash, gc.totalcash }.Select(t => t.text));
		Assert.Equal(1000, PlayerPrefs.GetInt(PP.CashPrefs));
		Assert.Equal(0, Time.timeScale);

		//	Winning an earlier level again unlocks nothing...
		PlayerPrefs.SetInt(PP.LevelToLoadPrefs, 2);
		// Level 2 is saved while 4 is unlocked, so the unlocked level stays at 4.
		gc.ShowGameWinDialogue();
		Assert.Equal(4, PlayerPrefs.GetInt(PP.UnlockedLevelPrefs));
	}

	[Theory]
	[InlineData(1, true)]
	[InlineData(2, false)]
	public void LoseOpensTwoSecondsLaterButNotOverAWinPastLevelOne(int level, bool loseOverWin)
	{
		// On level 1 a lose asked for right after a win still opens; from level 2 up it does not.
		GameController gc = Gameplay(level);
		Host.Step();
		gc.ShowGameLoseDialogue();
		Host.Run(1.9f);
		Assert.False(gc.losePanel.activeSelf);
		Host.Run(0.2f);
		Assert.True(gc.losePanel.activeSelf);
		Assert.Equal(0, Time.timeScale);

		// The panels, the win-or-lose flag and time are reset by hand so a second round can run in
		// the same scene.
		gc.losePanel.SetActive(false);
		gc.gameWinlose = false;
		Time.timeScale = 1;
		gc.ShowGameWinDialogue();
		gc.ShowGameLoseDialogue();
		Host.Run(2.1f);
		Assert.True(gc.winPanel.activeSelf);
		Assert.Equal(loseOverWin, gc.losePanel.activeSelf);

		//	A win asked for while a lose is pending neither unlocks nor hides the lose...
		gc.winPanel.SetActive(false);
		gc.losePanel.SetActive(false);
		gc.gameWinlose = false;
		Time.timeScale = 1;
		// Read before the lose starts, so the final check compares against the value held before
		// the late win.
		int unlocked = PlayerPrefs.GetInt(PP.UnlockedLevelPrefs);
		gc.ShowGameLoseDialogue();
		Host.Run(0.5f);
		gc.ShowGameWinDialogue();
		// The lose, asked for 2.5 s ago, has opened, and the win never does.
		Host.Run(2);
		Assert.True(gc.losePanel.activeSelf);
		Assert.False(gc.winPanel.activeSelf);
		Assert.Equal(unlocked, PlayerPrefs.GetInt(PP.UnlockedLevelPrefs));
	}

	[Fact]
	public void TorchPauseAndResumeButtons()
	{
		GameController gc = Gameplay();
		Host.Step();
		// The torch button flips the Light component's enabled flag, while the torch object itself
		// stays active.
		Light torch = gc.headTorchLight.GetComponent<Light>();
		GameplayScene.Press("torch");
		Assert.False(torch.enabled);
		Assert.True(gc.headTorchLight.activeSelf);
		GameplayScene.Press("torch");
		Assert.True(torch.enabled);

		// Pause mutes audio, shows the pause panel, stops time and logs an interstitial request
		// that finds no ad.
		GameplayScene.Press("pause");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(gc.pausePanel.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Interstitial ad: none shown", Host.log);
		GameplayScene.Press("resume");
		Assert.Equal(1, AudioListener.volume);
		Assert.False(gc.pausePanel.activeSelf);
		Assert.Equal(1, Time.timeScale);

		// A name with no handler opens neither panel.
		GameplayScene.Press("unknown");
		Assert.False(gc.pausePanel.activeSelf);
		Assert.False(gc.loadingScreen.activeSelf);
	}

	[Theory]
	[InlineData("cnext", 3, 4, "gameplay")]
	[InlineData("cnext", 15, 1, "gameplay")]
	[InlineData("fnext", 3, 3, "gameplay")]
	[InlineData("replay", 3, 3, "gameplay")]
	[InlineData("mainmenu", 3, 3, "mainmenu")]
	public void SceneButtonsShowLoadingAndLoad(string button, int level, int nextLevel, string scene)
	{
		// cnext moves from 3 to 4 and wraps 15 to 1; fnext and replay keep the level; mainmenu
		// keeps it and loads the menu scene.
		GameController gc = Gameplay(level);
		Host.Step();
		Time.timeScale = 0;
		AudioListener.volume = 0;
		// Counts the ad lines already logged, so the check below sees exactly one more request per
		// press.
		int ads = Host.log.Count(l => l == "Interstitial ad: none shown");
		GameplayScene.Press(button);
		Assert.True(gc.loadingScreen.activeSelf);
		Assert.Equal(ads + 1, Host.log.Count(l => l == "Interstitial ad: none shown"));
		Assert.Equal(nextLevel, PlayerPrefs.GetInt(PP.LevelToLoadPrefs));
		// Every button except replay restarts time and leaves audio at 0, while replay leaves time
		// at 0 and turns audio back to 1.
		Assert.Equal(button == "replay" ? 0 : 1, Time.timeScale);
		Assert.Equal(button == "replay" ? 1 : 0, AudioListener.volume);
		// Time is restarted by hand so the two frames can finish the load; the destroyed
		// controller then compares as false.
		Time.timeScale = 1;
		Host.Step(2);
		Assert.False(gc);
		Assert.Equal(scene, SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void ReviveNeedsAWatchedVideo()
	{
		GameController gc = Gameplay();
		Host.Step();
		FPSPlayer player = gc.playerGameobject.GetComponent<FPSPlayer>();
		// At zero hit points the lose panel is open by 2.1 s, as the revive presses need.
		player.hitPoints = 0;
		gc.ShowGameLoseDialogue();
		Host.Run(2.1f);

		// Without a watched video, revive shows the no-video text and keeps the lose panel open.
		GameplayScene.Press("loserevive");
		Assert.True(gc.NoVideoText.activeSelf);
		Assert.Equal("Video Not Available", gc.NoVideoText.GetComponent<UnityEngine.UI.Text>().text);
		Assert.True(gc.losePanel.activeSelf);

		// Once videoWatched is set, revive restores full hit points, closes the panel, clears
		// gameWinlose and restarts time.
		GoogleMobileAdsDemoScript.instance.videoWatched = true;
		GameplayScene.Press("loserevive");
		Assert.Equal(player.maximumHitPoints, player.hitPoints);
		Assert.False(gc.losePanel.activeSelf);
		Assert.False(gc.gameWinlose);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SecondPausePanelOpensAndCloses()
	{
		GameController gc = Gameplay();
		Host.Step();
		// The second pause panel is checked only for being shown and hidden.
		gc.Pause1();
		Assert.True(gc.pausePanel1.activeSelf);
		gc.Resume1();
		Assert.False(gc.pausePanel1.activeSelf);
	}
}
