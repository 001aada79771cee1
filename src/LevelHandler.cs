/*
 * Builds the level named by the saved level pref: Start zeroes the static kill count, instantiates
 * Levels[level - 1], moves the player to the object named PlayerPOS and shows that level's text,
 * then level() sets a kill target. Each levelclear call counts one kill and asks for a win on
 * reaching that target.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class LevelHandler : MonoBehaviour
{
	public GameObject[] Levels;
	public GameObject Playerobj;
	public GameObject Playerpos;
	public GameObject playerhai;
public static int killcount ;
	int killlevel;
	public GameObject car;
	public GameObject carpickpoint;
	public GameObject cardroppoint;
	public string[] levelText;
	public Text levelStartText;

	void Awake()
	{
	}
	void Start () 
	{
		killcount = 0;
		print (PlayerPrefs.GetInt(PP.LevelToLoadPrefs));
		Instantiate (Levels[PlayerPrefs.GetInt (PP.LevelToLoadPrefs) - 1 ]);
		Playerpos = GameObject.Find ("PlayerPOS");
		Playerobj.transform.position = Playerpos.transform.position;
		levelStartText.text = levelText [PlayerPrefs.GetInt (PP.LevelToLoadPrefs) - 1].ToString ();
		level ();
	}

	void level()
	{
	switch (PlayerPrefs.GetInt (PP.LevelToLoadPrefs))
		{
		case 1:
			killlevel = 1;
			break;
		case 2:
			killlevel = 1;
			break;
		case 3:
			killlevel = 2;
			break;
		case 4:
			killlevel = 4;
			break;
		case 5:
			killlevel = 4;
			break;
		case 6:
			killlevel = 6;
			break;
		case 7:
			killlevel = 6;
			break;
		case 8:
			killlevel = 7;
			break;
		case 9:
			killlevel = 7;
			break;
		case 10:
			killlevel = 7;
			break;
		case 11:
			killlevel = 11;
			break;
		case 12:
			killlevel = 10;
			break;
		case 13:
			killlevel = 6;
			break;
		case 14:
			killlevel = 12;
			break;
		case 15:
			killlevel = 7;
			break;
		}
	}
public	void levelclear()
	{
	killcount++;
		// Uses ==, so the win is asked for once; a level outside 1 to 15 keeps the target at 0,
		// which the count never reaches.
		if (killcount == killlevel) 
		{
			Debug.Log (killcount);
			GameObject.FindWithTag ("GC").GetComponent<GameController>().ShowGameWinDialogue ();
		}
	}
	void Update () 
	{
	}
}
