// The gameplay scene as Unity would load it from its scene file: the objects the game's scripts
// look up, with their inspector fields set, and twenty level prefabs. Missing art is nothing: no
// meshes, sounds or textures.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class GameplayScene
{
	/// <summary>
	/// Keys for brefingText; Build derives a text for each, so both arrays pair by index.
	/// </summary>
	public static readonly int[] briefingNumbers = { 111111, 111110, 20000, 30000, 40000, 50000, 60000, 90000, 120000, 150000, 160000, 180000, 200000 };

	/// <summary>
	/// Build is stored under "gameplay", so call this before SceneManager.LoadScene("gameplay"),
	/// and again after Host.Reset, which drops all registered scenes.
	/// </summary>
	public static void Register() => Host.Scene("gameplay", Build);

	//	What a UI Button's onClick does: hands the button itself to GameController...
	public static void Press(string buttonName)
	{
		Button button = new GameObject(buttonName).AddComponent<Button>();
		// Throws NullReferenceException if no active object is tagged GC, as before the scene
		// loads.
		GameObject.FindWithTag("GC").GetComponent<GameController>().gamePlayButtonClick(button);
	}

	static GameObject Make(string name, Transform parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject made = new GameObject(name) { tag = tag };
		made.transform.parent = parent;
		made.SetActive(active);
		return made;
	}

	static Text Label(string name, Transform parent = null, bool active = true) => Make(name, parent, active).AddComponent<Text>();

	static void Build()
	{
		// Runs under Host's loading flag, so nothing wakes until it returns; objects made inactive
		// here are missed by Find and FindWithTag until activated.
		GameObject player = Make("FPS Player", tag: "Player");
		player.AddComponent<FPSPlayer>().hitPoints = 100;
		player.AddComponent<InputControl>();
		player.AddComponent<Collider>();

		GameController controller = Make("GameController", tag: "GC").AddComponent<GameController>();
		controller.playerGameobject = player;
		controller.NoVideoText = Label("NoVideoText", active: false).gameObject;
		controller.loadingScreen = Make("LoadingScreen", active: false);
		controller.winPanel = Make("WinPanel", active: false);
		controller.losePanel = Make("LosePanel", active: false);
		controller.pausePanel = Make("PausePanel", active: false);
		controller.pausePanel1 = Make("PausePanel1", active: false);
		controller.tutorialPanel = Make("TutorialPanel", active: false);
		controller.autoshoot = Make("AutoShoot");
		controller.manualshoot = Make("ManualShoot");
		controller.firebutton = Make("Fire");
		controller.headTorchLight = Make("HeadTorch", player.transform);
		controller.headTorchLight.AddComponent<Light>();
		controller.message = Make("Message", active: false);
		controller.leftbullet = Label("LeftBullet");
		// Children of the inactive win panel, so lookups miss them until it opens; the controller
		// writes them through these references.
		Transform win = controller.winPanel.transform;
		controller.Totalkill = Label("Totalkill", win);
		controller.totalkillcash = Label("totalkillcash", win);
		controller.headshot = Label("headshot", win);
		controller.headshotcash = Label("headshotcash", win);
		controller.totalcash = Label("totalcash", win);

		// Shared by all levels; as prefabs they never match a tag lookup, only their instantiated
		// copies do.
		GameObject[] zombies = { Zombie("Zombie A"), Zombie("Zombie B") };
		LevelHandler handler = Make("LevelHandler").AddComponent<LevelHandler>();
		handler.Playerobj = player;
		// Level n sits at index n - 1, matching its levelText entry: index 4 is "Level 5: survive
		// the outbreak".
		handler.Levels = Enumerable.Range(1, 20).Select(n => LevelPrefab(n, zombies)).ToArray();
		handler.levelText = Enumerable.Range(1, 20).Select(n => "Level " + n + ": survive the outbreak").ToArray();
		handler.levelStartText = Label("LevelStartText");

		GameObject dialogue = Make("MessageDialogue", tag: "MessageDialogue");
		// Added before brefingText, whose PlayText fetches this Text with GetComponent.
		dialogue.AddComponent<Text>();
		brefingText briefing = dialogue.AddComponent<brefingText>();
		briefing.briefingNumbers = briefingNumbers;
		// Numbers other than the first two give n / 10000 in integer division: 120000 gives
		// "Mission 12: clear the area."
		briefing.briefingTexts = briefingNumbers.Select(n => n == 111111 ? "Learn to move and shoot." : n == 111110 ? "Objective done. Move on." : "Mission " + n / 10000 + ": clear the area.").ToArray();

		Make("TimerBackground", tag: "TBG");
		Make("TimerText", tag: "TT").AddComponent<Text>();
		Make("Ads").AddComponent<GoogleMobileAdsDemoScript>();
	}

	static GameObject Zombie(string name)
	{
		GameObject zombie = Host.Prefab(name);
		zombie.tag = "Zombie";
		zombie.AddComponent<CharacterDamage>();
		zombie.AddComponent<Collider>();
		return zombie;
	}

	//	A level: the player's start, three spawn points and a Level2 mission tagged MC...
	static GameObject LevelPrefab(int n, GameObject[] zombies)
	{
		// Instantiate copies GameObject's public fields, tag included, so the running copy is
		// found by the MC tag.
		GameObject level = Host.Prefab("Level " + n);
		level.tag = "MC";
		GameObject start = Make("PlayerPOS", level.transform);
		start.transform.position = new Vector3(n, 0, -5);
		GameObject points = Make("ZombiePositions", level.transform);
		for (int k = 1; k <= 3; k++)
			Make("Spawn " + k, points.transform).transform.position = new Vector3(n + k * 4, 0, 20);
		Level2 mission = level.AddComponent<Level2>();
		mission.enemyZombieHealth = 100;
		mission.totalZombiesToSpawn = 2 + n;
		mission.CountDownTime = 60;
		// On Instantiate, points and start are remapped to the copy's own children; the zombie
		// array lies outside the hierarchy and keeps the shared prefabs.
		mission.zombiePrefabs = zombies;
		mission.zombiePositionGameObject = points;
		mission.initialPositionOfPlayer = start;
		return level;
	}
}
