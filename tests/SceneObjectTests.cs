/*
 * Checks stand-alone scene scripts by building their objects in code, firing Host.Trigger enter
 * events and running time. Other makes a named object with a collider to serve as the entering
 * object. Some tests load the gameplay scene first so a GameController or its level can react, and
 * two build their own scene with Scene so the script wakes as the scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Water;
using Xunit;

/// <summary>
/// Triggers, counters, text effects, vehicles, cutscene and movers, stepped frame by frame.
/// </summary>
public class SceneObjectTests : EngineTest
{
	static GameObject Other(string name, string tag = "Untagged")
	{
		GameObject other = new GameObject(name) { tag = tag };
		other.AddComponent<Collider>();
		return other;
	}

	[Fact]
	public void PlayerEnteringSendsTheMessageToGameController()
	{
		GameController gc = Gameplay(2);
		MessageSenderToGameController sender = Add<MessageSenderToGameController>("Goal");
		// The sender forwards this method name to GameController only when the FPS Player enters;
		// a zombie entering sets nothing.
		sender.messageToSend = "ShowGameWinDialogue";
		Host.Step();
		Host.Trigger(sender.gameObject, Other("Zombie"));
		Assert.False(gc.gameWinlose);
		Host.Trigger(sender.gameObject, GameObject.Find("FPS Player"));
		Assert.True(gc.gameWinlose);
		Host.Run(2.1f);
		Assert.True(gc.winPanel.activeSelf);
	}

	/// <summary>
	/// kills counts in steps of 5 and overshoots 12 to end at 15, zombieKilled counts by 1 to 12,
	/// and a counter named L counts by 1 and sends assigningLoseText instead.
	/// </summary>
	[Theory]
	[InlineData("kills", 12, "5", "15", "assigningText")]
	[InlineData("zombieKilled", 12, "1", "12", "assigningText")]
	[InlineData("L", 7, "1", "7", "assigningLoseText")]
	public void CounterCountsUpTicksThenSendsItsMessageOnce(string name, int target, string first, string last, string message)
	{
		Gameplay();
		textCountingScript counter = Add<textCountingScript>(name);
		counter.NumberToReach = target;
		Text text = counter.gameObject.AddComponent<Text>();
		AudioSource tick = counter.gameObject.AddComponent<AudioSource>();
		Host.Step();
		Assert.Equal(first, text.text);
		// The tick plays while counting and is muted once the target is reached.
		Assert.True(tick.isPlaying);
		Assert.False(tick.mute);
		Host.Step(20);
		Assert.Equal(last, text.text);
		Assert.True(tick.mute);
		// The message is sent exactly once; with no receiver on the object, the host logs it as an
		// error.
		Assert.Single(Host.log, "Error: SendMessage " + message + " has no receiver!");
	}

	[Fact]
	public void TextAnimatorRetypesItsText()
	{
		Text text = null;
		AudioSource sound = null;
		// Built inside Scene so the animator wakes with the text already set; it retypes the text
		// from R at one character each 0.07 s while its sound plays.
		Scene(() =>
		{
			text = Add<Text>("Story");
			text.text = "Run!";
			sound = text.gameObject.AddComponent<AudioSource>();
			text.gameObject.AddComponent<UiTextAnimatorScript>();
		});
		Assert.Equal("R", text.text);
		Assert.True(sound.isPlaying);
		Host.Run(0.07f);
		Assert.Equal("Ru", text.text);
		Host.Run(1);
		Assert.Equal("Run!", text.text);
	}

	[Fact]
	public void HideMeTextAndHideMeHideOnTime()
	{
		HideMeText self = Add<HideMeText>("Banner");
		// HideMeText hides its own object once timeToHide has passed. hideMe hides headShotText 2
		// s after it shows and hides it again 2 s after each time it is shown again.
		self.timeToHide = 1;
		hideMe hider = Add<hideMe>("Hider");
		hider.headShotText = new GameObject("HeadShot");
		Host.Run(0.9f);
		Assert.True(self.gameObject.activeSelf);
		Host.Run(0.2f);
		Assert.False(self.gameObject.activeSelf);
		Assert.True(hider.headShotText.activeSelf);
		Host.Run(1);
		Assert.False(hider.headShotText.activeSelf);
		hider.headShotText.SetActive(true);
		Host.Run(1.8f);
		Assert.True(hider.headShotText.activeSelf);
		Host.Run(0.2f);
		Assert.False(hider.headShotText.activeSelf);
	}

	[Fact]
	public void CarPickAndDropHandOverBetweenPlayerAndCar()
	{
		// Tagged spawner points place the picker trigger at (1, 0, 0) and the dropper at (9, 0, 0)
		// on the first frame.
		new GameObject("Pick") { tag = "CPPSpawner" }.transform.position = new Vector3(1, 0, 0);
		new GameObject("Drop") { tag = "CDPSpawner" }.transform.position = new Vector3(9, 0, 0);
		GameObject crosshair = new GameObject("Crosshair") { tag = "CrossH" };
		GameObject player = Other("Player", "Player");
		GameObject car = Other("Car", "PlayerCar");
		GameObject carCanvas = new GameObject("CarCanvas"), carCamera = new GameObject("CarCamera");
		carCanvas.SetActive(false);
		carCamera.SetActive(false);
		// The player parts that the picker turns off and the dropper turns back on.
		GameObject[] parts = { new GameObject("PlayerCamera"), new GameObject("Effects"), new GameObject("Weapons"), new GameObject("Body"), new GameObject("PlayerCanvas") };
		GameObject pSpawner = new GameObject("PSpawner");
		pSpawner.transform.position = new Vector3(9, 0, 3);
		carpickdrop[] triggers = new carpickdrop[2];
		for (int i = 0; i < 2; i++)
		{
			triggers[i] = Add<carpickdrop>(i == 0 ? "Picker" : "Dropper");
			// Both triggers share every reference, so only picker sets which role each one plays.
			triggers[i].picker = i == 0;
			(triggers[i].car, triggers[i].carCanvas, triggers[i].carCamera, triggers[i].player) = (car, carCanvas, carCamera, player);
			(triggers[i].playerCamera, triggers[i].playerEffects, triggers[i].playerWeapons, triggers[i].playerBody, triggers[i].playerCanvas) = (parts[0], parts[1], parts[2], parts[3], parts[4]);
			triggers[i].pSpawner = pSpawner.transform;
			triggers[i].carModel = Host.Prefab("CarModel");
		}
		Host.Step();
		Near(new Vector3(1, 0, 0), triggers[0].transform.position);
		Near(new Vector3(9, 0, 0), triggers[1].transform.position);

		// When the player enters the picker, the player, its parts, the crosshair and the picker
		// are hidden, and the car canvas and camera are shown.
		Host.Trigger(triggers[0].gameObject, player);
		Assert.All(parts, p => Assert.False(p.activeSelf));
		Assert.False(player.activeSelf || crosshair.activeSelf || triggers[0].gameObject.activeSelf);
		Assert.True(carCanvas.activeSelf && carCamera.activeSelf);

		// The car entering the dropper undoes that, hides the car and the dropper, puts the player
		// at PSpawner and spawns the car model at the dropper's point.
		Host.Trigger(triggers[1].gameObject, car);
		Assert.All(parts, p => Assert.True(p.activeSelf));
		Assert.True(player.activeSelf && crosshair.activeSelf);
		Assert.False(carCanvas.activeSelf || carCamera.activeSelf || car.activeSelf || triggers[1].gameObject.activeSelf);
		Near(new Vector3(9, 0, 3), player.transform.position);
		Near(new Vector3(9, 0, 0), GameObject.Find("CarModel(Clone)").transform.position);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void CutsceneLoadsGameplayAfter28SecondsOrOnSkip(bool skip)
	{
		// Without Skip the loading panel opens at 28 s, and Skip opens it at once. Either way the
		// gameplay scene loads between 7.8 and 8.1 s after the panel shows.
		cutscenemanager cutscene = null;
		Scene(() =>
		{
			cutscene = Add<cutscenemanager>("Cutscene");
			cutscene.loadingPanel = new GameObject("Loading");
			cutscene.loadingPanel.SetActive(false);
		});
		Host.Step();
		if (skip)
			cutscene.Skip();
		else
		{
			Host.Run(27.9f);
			Assert.False(cutscene.loadingPanel.activeSelf);
			Host.Run(0.2f);
		}
		Assert.True(cutscene.loadingPanel.activeSelf);
		Host.Run(7.8f);
		Assert.Equal("test", SceneManager.GetActiveScene().name);
		Host.Run(0.3f);
		Assert.Equal("gameplay", SceneManager.GetActiveScene().name);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(3)]
	public void PteraBreaksTheHelicopterThenGameplay1Loads(int holder)
	{
		GameObject root = new GameObject("Helicopter");
		GameObject[] bodies = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			bodies[i] = new GameObject("Body " + i);
			bodies[i].transform.parent = root.transform;
			// Kinematic bodies under one root, which the crash sets loose.
			bodies[i].AddComponent<Rigidbody>().isKinematic = true;
		}
		//	The script sits on a body or on another child of the root...
		helicoptercollision crash = bodies[holder].AddComponent<helicoptercollision>();
		(crash.body1, crash.body2, crash.body3) = (bodies[0], bodies[1], bodies[2]);
		(crash.blast, crash.fire, crash.cheel, crash.Loading) = (new GameObject("Blast"), new GameObject("Fire"), new GameObject("Cheel"), new GameObject("Loading"));
		foreach (GameObject g in new[] { crash.blast, crash.fire, crash.cheel, crash.Loading })
			g.SetActive(false);
		// The Cheel object appears 45 s in.
		Host.Run(44.9f);
		Assert.False(crash.cheel.activeSelf);
		Host.Run(0.2f);
		Assert.True(crash.cheel.activeSelf);

		GameObject ptera = Other("Ptera");
		// The Ptera entering hides the Ptera and destroys the root; the first three bodies survive
		// unparented and non-kinematic, and the blast and fire are shown.
		Host.Trigger(bodies[holder], ptera);
		Assert.False(ptera.activeSelf);
		Assert.False(root);
		Assert.All(bodies[..3], b => Assert.True(b && !b.transform.parent && !b.GetComponent<Rigidbody>().isKinematic));
		Assert.True(crash.blast.activeSelf && crash.fire.activeSelf);
		// Loading shows 2 s after the crash, along with the gameplay 1 scene.
		Host.Run(1.9f);
		Assert.False(crash.Loading.activeSelf);
		Host.Run(0.2f);
		Assert.True(crash.Loading.activeSelf);
		Assert.Equal("gameplay 1", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void HelicopterBoxSpawnsTheWreckAndFreesTheCamera()
	{
		Helicopter heli = Add<Helicopter>("Helicopter");
		heli.transform.position = new Vector3(3, 4, 5);
		(heli.heliPrefab, heli.parttcle) = (Host.Prefab("Wreck"), Host.Prefab("Smoke"));
		heli.cam = new GameObject("Camera");
		heli.cam.transform.parent = heli.transform;
		Animator animator = heli.cam.AddComponent<Animator>();
		Host.Step();
		// Only a collider tagged HBC sets it off, so the untagged wall leaves the helicopter
		// active.
		Host.Trigger(heli.gameObject, Other("Wall"));
		Assert.True(heli.gameObject.activeSelf);
		// The wreck and smoke spawn at the helicopter's position, and the camera's Animator is
		// disabled. The camera is unparented but stays active, and the helicopter hides.
		Host.Trigger(heli.gameObject, Other("Box", "HBC"));
		Near(new Vector3(3, 4, 5), GameObject.Find("Wreck(Clone)").transform.position);
		Near(new Vector3(3, 4, 5), GameObject.Find("Smoke(Clone)").transform.position);
		Assert.False(animator.enabled);
		Assert.True(heli.cam.activeInHierarchy && !heli.cam.transform.parent);
		Assert.False(heli.gameObject.activeSelf);
	}

	[Fact]
	public void ArrowSpinsAndEasesBetweenUpAndDown()
	{
		Arrow marker = Add<Arrow>("Marker");
		(marker.upArrow, marker.downArrow) = (new GameObject("UpPoint").transform, new GameObject("DownPoint").transform);
		// downArrow stays at the origin, so the marker eases between y 0 and y 5.
		marker.upArrow.position = new Vector3(0, 5, 0);
		marker.movingUp = true;
		Host.Run(1);
		// After 1 s of spinning, the forward axis has turned about 100 degrees around y.
		Near(new Vector3(0.985f, 0, -0.174f), marker.transform.rotation * Vector3.forward);
		Assert.InRange(marker.transform.position.y, 4.9f, 5);
		// Entering an object named Up sends the marker down, and one named Down sends it back up.
		Host.Trigger(marker.gameObject, Other("Up"));
		Host.Run(1);
		Assert.InRange(marker.transform.position.y, 0, 0.1f);
		Host.Trigger(marker.gameObject, Other("Down"));
		Host.Step();
		Assert.InRange(marker.transform.position.y, 0.4f, 0.6f);
	}

	[Fact]
	public void MoversTurnAndMoveAsPromised()
	{
		arrow pointer = Add<arrow>("Pointer");
		pointer.point = new GameObject("Point").transform;
		pointer.point.position = new Vector3(10, 0, 0);
		Lookat walker = Add<Lookat>("Walker");
		walker.target = pointer.point;
		walker.speed = 4;
		RotatingMap map = Add<RotatingMap>("Map");
		helifanrotate fan = Add<helifanrotate>("Fan");
		fan.speed = 90;
		Host.Run(1);
		// After 1 s the pointer faces its point and the walker has moved 4 units toward it. The
		// map's up axis has tilted 60 degrees toward z, and the fan has turned 90 degrees, so its
		// right axis points up.
		Near(Vector3.right, pointer.transform.rotation * Vector3.forward);
		Near(new Vector3(4, 0, 0), walker.transform.position);
		Near(new Vector3(0, 0.5f, 0.87f), map.transform.rotation * Vector3.up);
		Near(Vector3.up, fan.transform.rotation * Vector3.right);
		// Two more seconds at speed 4 would reach x 12, but the walker stops at the point at x 10.
		Host.Run(2);
		Near(new Vector3(10, 0, 0), walker.transform.position);
	}

	[Fact]
	public void WaterWrapsItsWaveOffset()
	{
		WaterBasic water = Add<WaterBasic>("Water");
		// Water with no renderer, or a renderer with no material, runs the same 10 s without
		// failing.
		Add<WaterBasic>("No renderer");
		Add<WaterBasic>("No material").gameObject.AddComponent<Renderer>();
		Material material = new Material();
		material.SetVector("WaveSpeed", new Vector4(3, 1, -1, 0));
		material.SetFloat("_WaveScale", 1);
		water.gameObject.AddComponent<Renderer>().sharedMaterial = material;
		// All three offset parts end at 0.5 even though the speeds are 3, 1 and -1, so a negative
		// speed also wraps to a positive value; w stays 0.
		Host.Run(10);
		Vector4 offset = material.GetVector("_WaveOffset");
		Assert.Equal(new[] { 0.5f, 0.5f, 0.5f, 0 }, new[] { offset.x, offset.y, offset.z, offset.w });
	}
}
