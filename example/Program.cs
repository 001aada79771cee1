// Does Unity's part for the gameplay scene on the engine stand-in: loads it, runs its frames,
// reports zombie deaths as the first-person kit would until the win panel opens, then presses
// cnext and shows the next level.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

GameplayScene.Register();
SceneManager.LoadScene("gameplay");
Host.Run(4);

GameController controller = GameObject.FindWithTag("GC").GetComponent<GameController>();
LevelHandler handler = GameObject.Find("LevelHandler").GetComponent<LevelHandler>();
Level2 mission = GameObject.FindWithTag("MC").GetComponent<Level2>();
Text briefing = GameObject.FindWithTag("MessageDialogue").GetComponent<Text>();
Console.WriteLine("Loaded level " + GameController.LoadedLevel + ", start text: " + handler.levelStartText.text);
Console.WriteLine("Briefing: " + (briefing.text == "" ? "(none for this level)" : briefing.text));

int killed = 0;
while (!controller.winPanel.activeSelf)
{
	GameObject zombie = GameObject.FindWithTag("Zombie");
	if (zombie)
	{
		UnityEngine.Object.Destroy(zombie);
		killed++;
		handler.levelclear();
		mission.RemainingZombiesCounting();
		Console.WriteLine(zombie.name + " killed");
	}
	Host.Run(3);
}
Console.WriteLine("Zombies spawned: " + (killed + mission.zombieRemaining) + ", killed: " + killed);
Console.WriteLine("Win panel: kills " + controller.Totalkill.text + " (" + controller.totalkillcash.text + "), headshots "
	+ controller.headshot.text + " (" + controller.headshotcash.text + "), total " + controller.totalcash.text);
Console.WriteLine("Cash banked: " + PlayerPrefs.GetInt(PP.CashPrefs));

GameplayScene.Press("cnext");
Host.Run(4);
handler = GameObject.Find("LevelHandler").GetComponent<LevelHandler>();
briefing = GameObject.FindWithTag("MessageDialogue").GetComponent<Text>();
Console.WriteLine("Next, in scene " + SceneManager.GetActiveScene().name + ": " + handler.levelStartText.text);
Console.WriteLine("Briefing: " + briefing.text);
