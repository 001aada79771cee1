/*
 * Runs a level as an ordered chain of objectives: Start shows the first, and each UpdateObjective
 * call hides the current one, plays a briefing and shows the next. After the last it sets both
 * weapon-unlock prefs to 1 and asks the GC-tagged GameController for a win.
 */
using UnityEngine;

public class Level1 : MonoBehaviour
{

public	GameObject	playerGameObject;
	public GameObject	initialPositionOfPlayer;
		
	public GameObject[] objectives; 
	int objectiveIndex;


	public GameObject	DialogueGameObject; 

	public GameObject gameControllerGameObject; 

	GameObject	timerBackGroundImage;


	void Start () 
	{
		// Locks weapon slot 2 in prefs at start; only finishing every objective unlocks it again.
		deAssigningWeapons ();

		GameObject.FindGameObjectWithTag ("TBG").gameObject.SetActive(false);
		gameControllerGameObject = GameObject.FindGameObjectWithTag ("GC");


		DialogueGameObject = GameObject.FindGameObjectWithTag ("MessageDialogue");
		objectives [objectiveIndex].SetActive(true);
DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(111111);
		assigningPlayerPosition ();


	}

	void assigningPlayerPosition()
	{
	playerGameObject = GameObject.Find ("FPS Player");
	playerGameObject.transform.position = initialPositionOfPlayer.transform.position;

	}


	void deAssigningWeapons()
	{
		PlayerPrefs.SetInt ("UnlockWeaponNo1", 1);
		PlayerPrefs.SetInt ("UnlockWeaponNo2", 0);
	}

	void AsigningWeapons()
	{
		PlayerPrefs.SetInt ("UnlockWeaponNo1", 1);
		PlayerPrefs.SetInt ("UnlockWeaponNo2", 1);
	}

	public void UpdateObjective() 
	{
		objectives [objectiveIndex].SetActive (false);
		DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(111110);
		// With three objectives, the first two calls move the index to 1 and 2, and the third call
		// takes the else branch and wins.
		if (objectiveIndex < objectives.Length - 1) 
		{
			objectiveIndex ++;
			objectives [objectiveIndex].SetActive (true);
		} 
		else
		{
			AsigningWeapons();
			gameControllerGameObject.gameObject.GetComponent <GameController>().ShowGameWinDialogue();

		}
	
	

	}

	public void levelFailed()
	{
		GameObject.FindGameObjectWithTag ("GC").gameObject.GetComponent<GameController>().ShowGameLoseDialogue();
	}
	void Update () 
	{
		
	}
}
