using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

//	The engine's state is static, so tests run one at a time...
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh engine stand-in: no objects, scenes, prefs or time.
/// </summary>
public abstract class EngineTest
{
	protected EngineTest() => Host.Reset();

	//	Loads the example's gameplay scene as Unity loads it; Start runs on the first frame...
	protected static GameController Gameplay(int level = 0)
	{
		if (level > 0)
			PlayerPrefs.SetInt(PP.LevelToLoadPrefs, level);
		GameplayScene.Register();
		SceneManager.LoadScene("gameplay");
		return GameObject.FindWithTag("GC").GetComponent<GameController>();
	}

	//	Builds and loads a scene of its own; its objects wake once it is built...
	protected static void Scene(Action build)
	{
		Host.Scene("test", build);
		SceneManager.LoadScene("test");
	}

	protected static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
	{
		return new GameObject(name) { tag = tag }.AddComponent<T>();
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Vector3 d = expected - actual;
		Assert.True(Math.Abs(d.x) + Math.Abs(d.y) + Math.Abs(d.z) < 0.01f, "expected " + expected + ", was " + actual);
	}
}
