/*
 * Checks the level scripts in the gameplay scene. LevelHandler places the saved level's prefab and
 * counts kills toward a target for each level, Level2 missions fill spawn points with zombies and
 * can run a countdown, and the briefing text and boss bar update over frames. Helpers find the
 * handler by name, a mission by its slot in LevelHandler.Levels and zombies by tag. Kill destroys
 * one zombie and then calls RemainingZombiesCounting, so the mission counts that death.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// LevelHandler, Level1, Level2, brefingText and the boss health bar in the gameplay scene.
/// </summary>
public class LevelTests : EngineTest
{
	static LevelHandler Handler() => GameObject.Find("LevelHandler").GetComponent<LevelHandler>();
	/// <summary>
	/// Levels is indexed from zero, so level n sits at n - 1.
	/// </summary>
	static Level2 Mission(int level) => Handler().Levels[level - 1].GetComponent<Level2>();
	static string Briefing() => GameObject.FindWithTag("MessageDialogue").GetComponent<Text>().text;
	static GameObject[] Zombies() => GameObject.FindGameObjectsWithTag("Zombie");

	static void Kill(Level2 mission)
	{
		Object.Destroy(Zombies()[0]);
		mission.RemainingZombiesCounting();
	}

	[Fact]
	public void LevelHandlerStartsTheSavedLevel()
	{
		// Level 5 spawns the Level 5 prefab, and its PlayerPOS child places the FPS Player at (5,
		// 0, -5).
		Gameplay(5);
		Host.Step();
		GameObject start = GameObject.Find("PlayerPOS");
		Assert.Equal("Level 5(Clone)", start.transform.parent.gameObject.name);
		Assert.Equal(5, GameController.LoadedLevel);
		Near(new Vector3(5, 0, -5), GameObject.Find("FPS Player").transform.position);
		Assert.Equal("Level 5: survive the outbreak", Handler().levelStartText.text);
	}

	[Fact]
	public void TheTargetKillOpensTheWinOnce()
	{
		// Level 3 takes two kills: the first leaves gameWinlose false and the second sets it. A
		// third call after the win still ends in the win panel with 300 cash banked.
		GameController gc = Gameplay(3);
		Host.Step();
		Handler().levelclear();
		Assert.False(gc.gameWinlose);
		Handler().levelclear();
		Assert.True(gc.gameWinlose);
		Handler().levelclear();
		Host.Run(2.1f);
		Assert.True(gc.winPanel.activeSelf);
		Assert.Equal(300, PlayerPrefs.GetInt(PP.CashPrefs));
	}

	[Fact]
	public void KillTargetsByLevel()
	{
		// Kill targets for levels 1 to 16. The loop stops when the unlocked level changes or after
		// 20 calls, so kills % 20 turns a level that never unlocks in 20 calls into 0, as level 16
		// expects.
		int[] targets = { 1, 1, 2, 4, 4, 6, 6, 7, 7, 7, 11, 10, 6, 12, 7, 0 };
		for (int level = 1; level <= targets.Length; level++)
		{
			// Each level gets a fresh host before Gameplay loads the scene again.
			Host.Reset();
			Gameplay(level);
			PlayerPrefs.SetInt(PP.UnlockedLevelPrefs, level);
			Host.Step();
			int kills = 0;
			while (PlayerPrefs.GetInt(PP.UnlockedLevelPrefs) == level && kills < 20)
			{
				Handler().levelclear();
				kills++;
			}
			Assert.Equal(targets[level - 1], kills % 20);
		}
	}

	//	Level 1 runs the tutorial mission in place of the example's Level2 one...
	static Level1 Tutorial()
	{
		// The level-1 Level2 mission is disabled so only the tutorial added here runs; its two
		// objectives start hidden and its start point is (7, 0, 7).
		Mission(1).enabled = false;
		Level1 tutorial = Add<Level1>("Level1");
		tutorial.objectives = new[] { new GameObject("Objective 1"), new GameObject("Objective 2") };
		tutorial.objectives.ToList().ForEach(o => o.SetActive(false));
		tutorial.initialPositionOfPlayer = new GameObject("TutorialStart");
		tutorial.initialPositionOfPlayer.transform.position = new Vector3(7, 0, 7);
		return tutorial;
	}

	[Fact]
	public void Level1StartsTheTutorial()
	{
		Gameplay();
		// Weapon 2 is unlocked beforehand so the test can see the tutorial's start clear it while
		// it unlocks weapon 1.
		PlayerPrefs.SetInt("UnlockWeaponNo2", 1);
		Level1 tutorial = Tutorial();
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockWeaponNo1"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockWeaponNo2"));
		// The tutorial leaves no object tagged TBG, while the countdown mission in
		// CountdownEndsInTheWinOnce keeps one.
		Assert.Null(GameObject.FindWithTag("TBG"));
		Assert.True(tutorial.objectives[0].activeSelf);
		Near(new Vector3(7, 0, 7), GameObject.Find("FPS Player").transform.position);
		// The briefing is typed over time, so it reads in full only after 2 s.
		Host.Run(2);
		Assert.Equal("Learn to move and shoot.", Briefing());
	}

	[Fact]
	public void Level1ObjectivesLeadToTheWinAndFailureToTheLose()
	{
		GameController gc = Gameplay();
		Level1 tutorial = Tutorial();
		Host.Step();
		// Finishing the first objective hides it and shows the second.
		tutorial.UpdateObjective();
		Assert.False(tutorial.objectives[0].activeSelf);
		Assert.True(tutorial.objectives[1].activeSelf);
		Host.Run(2);
		Assert.Equal("Objective done. Move on.", Briefing());
		// levelFailed opens the lose panel after the usual 2 s delay.
		tutorial.levelFailed();
		Host.Run(2.1f);
		Assert.True(gc.losePanel.activeSelf);

		Time.timeScale = 1;
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockWeaponNo2"));
		// Finishing the last objective unlocks weapon 2 and still opens the win after the lose.
		tutorial.UpdateObjective();
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockWeaponNo2"));
		Host.Run(2.1f);
		Assert.True(gc.winPanel.activeSelf);
	}

	[Fact]
	public void Level2FillsEachSpawnPointOnce()
	{
		Gameplay(2);
		// Health is set before Start, so every spawned zombie carries 250 hit points.
		Mission(2).enemyZombieHealth = 250;
		Host.Step(2);
		Assert.Null(GameObject.FindWithTag("TBG"));
		Near(new Vector3(2, 0, -5), GameObject.Find("FPS Player").transform.position);
		Host.Run(5);
		Assert.Equal("Mission 2: clear the area.", Briefing());
		GameObject[] zombies = Zombies();
		// Spawn points at x 6, 10 and 14 each get one zombie of either prefab, and zombieRemaining
		// counts all three.
		Assert.Equal(new[] { 6f, 10f, 14f }, zombies.Select(z => z.transform.position.x));
		Assert.All(zombies, z => Assert.Contains(z.name, new[] { "Zombie A(Clone)", "Zombie B(Clone)" }));
		Assert.All(zombies, z => Assert.Equal(250, z.GetComponent<CharacterDamage>().hitPoints));
		Assert.Equal(3, GameObject.FindWithTag("MC").GetComponent<Level2>().zombieRemaining);
	}

	[Fact]
	public void WaveModeWrapsRoundTheSpawnPoints()
	{
		Gameplay(2);
		// With sendWave on, two zombies are out by 2.1 s and a third by 6.4 s; at 6.6 s a fourth
		// wraps back to the first point at x 6.
		Mission(2).sendWave = true;
		Host.Step();
		Host.Run(2.1f);
		Assert.Equal(2, Zombies().Length);
		Host.Run(4.3f);
		Assert.Equal(3, Zombies().Length);
		Host.Run(0.2f);
		Assert.Equal(new[] { 6f, 10f, 14f, 6f }, Zombies().Select(z => z.transform.position.x));
	}

	[Fact]
	public void ClearedSpawnPointsRefillThenTheLastDeathWins()
	{
		GameController gc = Gameplay(2);
		// Three kills clear the area. About 2 s later one zombie refills a point, none follow in
		// the next 3 s, and killing it wins.
		Host.Run(3);
		Level2 mission = GameObject.FindWithTag("MC").GetComponent<Level2>();
		Kill(mission);
		Kill(mission);
		Kill(mission);
		Host.Run(1.9f);
		Assert.Empty(Zombies());
		Host.Run(0.2f);
		Assert.Single(Zombies());
		Host.Run(3);
		Assert.Single(Zombies());
		Assert.False(gc.gameWinlose);
		Kill(mission);
		Assert.True(gc.gameWinlose);
	}

	[Fact]
	public void Level20WinsOnlyOnceTheCountGoesBelowZero()
	{
		GameController gc = Gameplay(20);
		// With one zombie to spawn, killing it brings the count to zero, which does not win on
		// level 20; one more recount takes it below zero and the win opens.
		Mission(20).totalZombiesToSpawn = 1;
		Host.Step();
		Host.Run(1);
		Level2 mission = GameObject.FindWithTag("MC").GetComponent<Level2>();
		Kill(mission);
		Host.Run(2.1f);
		Assert.False(gc.winPanel.activeSelf);
		mission.RemainingZombiesCounting();
		Host.Run(2.1f);
		Assert.True(gc.winPanel.activeSelf);
	}

	[Fact]
	public void CountdownEndsInTheWinOnce()
	{
		GameController gc = Gameplay(2);
		// A 3 s countdown shows 2 at 1.2 s and 0 by 3.2 s, when level 3 is already unlocked. The
		// win panel follows 2 s later without a second unlock.
		Mission(2).timerActive = true;
		Mission(2).CountDownTime = 3;
		PlayerPrefs.SetInt(PP.UnlockedLevelPrefs, 2);
		Host.Step();
		Text timer = GameObject.FindWithTag("TT").GetComponent<Text>();
		Host.Run(1.2f);
		Assert.Equal("2", timer.text);
		Host.Run(2);
		Assert.Equal("0", timer.text);
		Assert.Equal(3, PlayerPrefs.GetInt(PP.UnlockedLevelPrefs));
		Host.Run(2.1f);
		Assert.True(gc.winPanel.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt(PP.UnlockedLevelPrefs));
		// The countdown mission keeps an object tagged TBG in place.
		Assert.NotNull(GameObject.FindWithTag("TBG"));
	}

	[Fact]
	public void BriefingIsTypedACharacterEach70Ms()
	{
		Gameplay();
		brefingText briefing = GameObject.FindWithTag("MessageDialogue").GetComponent<brefingText>();
		// The first character shows at once and one more is added every 0.07 s, so the full line
		// is in place within 2 s.
		briefing.StartTyping(30000);
		Assert.Equal("M", Briefing());
		Host.Run(0.07f);
		Assert.Equal("Mi", Briefing());
		Host.Run(0.07f);
		Assert.Equal("Mis", Briefing());
		Host.Run(2);
		Assert.Equal("Mission 3: clear the area.", Briefing());
	}

	[Fact]
	public void BossHealthBarFollowsHitPoints()
	{
		// The bar is found by its BZH tag. Its fill is hit points over the 800 read on the first
		// frame, so 200 gives 0.25.
		Image bar = Add<Image>("BossBar", "BZH");
		CharacterDamage boss = Add<CharacterDamage>("Boss");
		boss.hitPoints = 800;
		boss.gameObject.AddComponent<LastLevelBossZombieHealthManager>();
		Host.Step();
		Assert.Equal(1, bar.fillAmount);
		boss.hitPoints = 200;
		Host.Step();
		Assert.Equal(0.25f, bar.fillAmount);
	}
}
