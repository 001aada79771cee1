using System;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

/// <summary>
/// Zombie spawning level with waves or continuous spawning, an optional countdown, and a win on
/// clearing all zombies.
/// </summary>
public class Level2 : MonoBehaviour
{

	public float	enemyZombieHealth;

	//this bool will toggle the two types of zombie generation functions
	public bool sendWave;

	// Timer functions and variables:
	bool startTimer;
	public float CountDownTime;
	int showingTimeInteger;
	public bool timerActive;

	GameObject	timerBackGroundImage;
	GameObject   timerText;



	public GameObject   playerGameObject;
	public GameObject	initialPositionOfPlayer;

	public GameObject zombiePrefab;
	public GameObject[] zombiePrefabs;

	public GameObject zombiePositionGameObject;
	public Transform[] zombiePositions;



	public int	totalZombiesToSpawn;
	int		zombiesRemainingToSpawn;
	public int	zombieRemaining;


	/// <summary>
	/// Starts at 1 because GetComponentsInChildren includes the parent transform at index 0, which
	/// is skipped as a spawn point.
	/// </summary>
	int zombieGeneratingCounter = 1;

	int	currentLevelNo;




	public GameObject gameControllerGameObject; 
	public GameObject	DialogueGameObject;

	public	static int zombieCountingCash;

	public	static int zombieHeadShots;

	void Start () 
	{

		startingMission ();
	}

	//  function to handle the starting of missions...
	void startingMission()
	{
		//  Calculating the remaining zombies...
		zombiesRemainingToSpawn = totalZombiesToSpawn;
		// Counts zombies alive in the scene; the level is won when it drops to zero and none are
		// left to spawn.
		zombieRemaining = 0;

		//  Finding the game-controller and controller-dialogue...
		gameControllerGameObject = GameObject.FindGameObjectWithTag ("GC");
		DialogueGameObject = GameObject.FindGameObjectWithTag ("MessageDialogue");

		//  Calling function to show dialogue at the start of level...
		showingDialogueAtStartingTime ();


		//  Getting all the components game-object and assigning it to transform...
		zombiePositions = zombiePositionGameObject.gameObject.GetComponentsInChildren <Transform>();


		//  This if and else statement is to determine that the player needs wave mechanism or continuous mechanism...	
		if (sendWave) 
		{
			//  invoking wave zombie gerating function...
			InvokeRepeating("generatingWaveOfZombies", 0.5f,1.5f);
		} 
		//  invoking continuous zombie generating function..
		else 
		{
			// Continuous mode fills each spawn point once, then stops; refills come from
			// RemainingZombiesCounting.
			InvokeRepeating("generatingInitialZombies", 0.5f,0.5f);
		}

		//  Finding player...
		playerGameObject = GameObject.Find ("FPS Player");
		//  Setting player positioin...
		SettingPlayerPosition ();

		//  Handling Timer Mechanism...
		timer ();

		//  Setting to 0...
		zombieCountingCash = 0;

	}

	//  timer mechanism handler function...
	void timer ()
	{
		//  Finding Text Background Image...
		timerBackGroundImage = GameObject.FindGameObjectWithTag ("TBG");
		//  Finding Text...
		timerText = GameObject.FindGameObjectWithTag ("TT");

		//  Checks if the timer is set to work on level...
		if (timerActive) 
		{
			//  Sets the boolean to true for countdown...
			startTimer = true;
		} 
		else 
		{
			//  Otherwise sets boolean to false and deactivates the gameobject...
			startTimer = false;
			// The object tagged TT is still looked up even with no timer running.
			timerBackGroundImage.SetActive (false);
		}
	}

	//  function to show dialogue at the start of level...
	void showingDialogueAtStartingTime()
	{
		//  getting the loaded level...
		currentLevelNo = PlayerPrefs.GetInt (PP.LevelToLoadPrefs);

		//  checks the current level and set the dialogue..
		if (currentLevelNo == 2)
		{

			// The number picks a briefing text; many levels share 111110.
			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(20000);

		}
		else if (currentLevelNo == 3)
		{
			
			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(30000);
		}
		else if(currentLevelNo == 4)
		{
			
			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(40000);

		}
		else if(currentLevelNo == 5)
		{
			
			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(50000);

		}
		else if(currentLevelNo == 6)
		{
			
			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(60000);

		}
		else if(currentLevelNo == 7)
		{
			

			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(111110);

		}
		else if(currentLevelNo == 8)
		{
			

			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(111110);

		}
		else if(currentLevelNo == 9)
		{
			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(90000);

		}
		else if(currentLevelNo == 10)
		{
			
			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(111110);

		}
		else if(currentLevelNo == 11)
		{
			
			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(111110);

		}
		else if(currentLevelNo == 12)
		{
			

			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(120000);

		}
		else if(currentLevelNo == 13)
		{
			
			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(111110);

		}
		else if(currentLevelNo == 14)
		{
			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(111110);

		}
		else if(currentLevelNo == 15)
		{
			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(150000);

		}
		else if(currentLevelNo == 16)
		{
			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(160000);

		}
		else if(currentLevelNo == 17)
		{
			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(111110);

		}
		else if(currentLevelNo == 18)
		{
			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(180000);

		}
		else if(currentLevelNo == 19)
		{
			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(111110);

		}
		else if(currentLevelNo == 20)
		{
			DialogueGameObject.gameObject.GetComponent <brefingText>().StartTyping(200000);

		}
	}

	//  setting player position...
	void SettingPlayerPosition()
	{
	// initialPositionOfPlayer must be set in the inspector.
	playerGameObject.transform.position = initialPositionOfPlayer.transform.position;

	}

	//  generating initial zombies...
	void generatingInitialZombies()
	{
		//  setting a counter to generate zombies on all the positions and counter is less the number of positions...
		if (zombieGeneratingCounter < zombiePositions.Length) 
		{
			//  Checks if the number of zombies to spawn is greater than 0...
			if (zombiesRemainingToSpawn > 0) 
			{
				//  Setting counter for zombie prefabs between 0 and 10...
				int zombpref = UnityEngine.Random.Range (0, 10);
				//  If the counter is less than 5 then set it to 0, else set it to 1...
				if (zombpref < 5) 
				{
					// Even odds between the first two prefabs, so zombiePrefabs needs at least two
					// entries.
					zombpref = 0;
				} 
				else {
					zombpref = 1;
				}

				//  instantiating zombies...
				GameObject	zombie  =	Instantiate (zombiePrefabs [zombpref],zombiePositions[zombieGeneratingCounter].transform.position , Quaternion.identity);

				//  setting the rotation of the zombie same as the transform of zombie position gameobject...
				zombie.transform.rotation = zombiePositions [zombieGeneratingCounter].transform.rotation;

				//  Assigning the health..
				zombie.gameObject.GetComponent<CharacterDamage>().hitPoints = enemyZombieHealth;

				//  subtracting zombie...
				zombiesRemainingToSpawn --;
				//  incrementing zombieRemaining...
				zombieRemaining ++;
			}

			//  incrementing the zombieGeneratingCounter...
			zombieGeneratingCounter ++;
		}
		//  Checks if the number of zombies have been generated...
		else 
		{
			//  Cancelling the generate zombie function so the function cannot be called anymore..
			CancelInvoke ("generatingInitialZombies");
			//  Resetting zombieGeneratingCounter to the first position...
			zombieGeneratingCounter = 1;
		}
	}
	//  Function for wave zombie generation so the number of zombies are generated after each certain time...
	void generatingWaveOfZombies()
	{
		//  checks number of zombies in the scene...
		if (zombieGeneratingCounter < zombiePositions.Length) 
		{
			//  checking if the remaining number of zombies are to spawn...
			if (zombiesRemainingToSpawn > 0) 
			{
				//  setting a new random number for zombies between 0 and 10...
				int zombpref = UnityEngine.Random.Range (0, 10);
				//  if the number is less then 5, then assigning it to 0 otherwise assigning it to 1...
				if (zombpref < 5) 
				{
					zombpref = 0;
				} 
				else {
					// Wave mode never cancels itself; it wraps round the spawn points every 1.5 s
					// while zombies remain to spawn.
					zombpref = 1;
				}
				//  instantiating zombie on the positions specified...
				GameObject	zombie  =	Instantiate (zombiePrefabs [zombpref],zombiePositions[zombieGeneratingCounter].transform.position , Quaternion.identity);

				//  setting the rotatio of the instantiated zombie same as the zombie-position gameobject...
				zombie.transform.rotation = zombiePositions [zombieGeneratingCounter].transform.rotation;

				//  Assigning the health...
				zombie.gameObject.GetComponent<CharacterDamage>().hitPoints = enemyZombieHealth;

				//  subtracting remaining zombies...
				zombiesRemainingToSpawn --;
				//  setting total zombies...
				zombieRemaining ++;
			}
			//  incrementing the zombie genertor...
			zombieGeneratingCounter ++;
		} 
		else 
		{
			//  Resetting the counter to the first zombie position...
			zombieGeneratingCounter = 1;
		}
	}
	/// <summary>
	/// Called once per zombie death.
	/// </summary>
	public void RemainingZombiesCounting() 
	{
		//  Increment the zombie-number that have been killed...
		zombieCountingCash ++;
		//  Subtract from the available zombies number in the scene...
		zombieRemaining --;

		//  checks if the number of aviliable zombies is less than or equal to 0...
		if (zombieRemaining <= 0)
		{
			//  check if the remaining zombies are not equal to 0...
			if (zombiesRemainingToSpawn > 0) 
			{
				//  invoke for re-generating zombies, in place of any earlier one...
				CancelInvoke ("reGeneratingZombies");
				InvokeRepeating("reGeneratingZombies", 2f,1f);
				//  resetting the zombie-generator-counter to the first position...
				zombieGeneratingCounter = 1;
			} 
			else 
			{
				//  checks if the level is the final level and the condition is true then show win dialogue...
				if(PlayerPrefs.GetInt(PP.LevelToLoadPrefs) == 20)
				{
					// On level 20 the win needs the count to go below zero, one death more than
					// were spawned.
					if(zombieRemaining  < 0)
					{
						gameControllerGameObject.gameObject.GetComponent <GameController>().ShowGameWinDialogue();
					}
				}
				else
				{
					//  else show the win dialogue...
					gameControllerGameObject.gameObject.GetComponent <GameController>().ShowGameWinDialogue();
				}
			}
		}

	}
	//  function to re generate the zombies after each call...
	void reGeneratingZombies()
	{
		//  checking if the counter equals to the zombie positions numbers...
		if (zombieGeneratingCounter < zombiePositions.Length) 
		{
			//  checking if the zombie remaning are not equals 0 and the positions counter is less then total
			//positions...
			if (zombiesRemainingToSpawn > 0) 
			{
				//  setting a new integer for non fixed number of zombies to generate...
				int zombpref = UnityEngine.Random.Range (0, 10);
				//  if the integer is less then 5 set it to 0 otherwise set it to 1...
				if (zombpref < 5) 
				{
					// Refill spawns one zombie per second after a 2 s delay, until the pool is
					// used up.
					zombpref = 0;
				} 
				else 
				{
					// The counter only advances on a spawn; when all points are used and zombies
					// remain, the invoke keeps running without spawning.
					zombpref = 1;
				}
				//  instantiate zombies on the available positions...
				GameObject	zombie  =	Instantiate (zombiePrefabs [zombpref],zombiePositions[zombieGeneratingCounter].transform.position , Quaternion.identity);

				//  keeping the rotation of the positions as the instantiated object...
				zombie.transform.rotation = zombiePositions [zombieGeneratingCounter].transform.rotation;
				//  assign the health to the instantiated zombie...
				zombie.gameObject.GetComponent<CharacterDamage>().hitPoints = enemyZombieHealth;

				//  subtract from the instantiated object handler...
				zombiesRemainingToSpawn --;
				//  add one to the zombie rem in the scene...
				zombieRemaining ++;
				//  increment the zombie generator-counter...
				zombieGeneratingCounter ++;
			}
			else 
			{
				//  cancel the generating handler...
				CancelInvoke ("reGeneratingZombies");
				//  reset the generator to the first position...
				zombieGeneratingCounter = 1;
			}
		}
	}

	//	Updating the Timer...
	void Update () 
	{
		//  Checks if the timer is available...
		if (startTimer) 
		{
			//  Deasigns the time...
			CountDownTime -= Time.deltaTime;
			//  round it...		
			showingTimeInteger = System.Convert.ToInt32 (CountDownTime);
			//  assigns to text...
			timerText.gameObject.GetComponent<Text> ().text = showingTimeInteger.ToString ();

			//  Checks of the time is less then 0...
			if (CountDownTime <= 0) 
			{
				//  stopping the timer so the game is won only once...
				startTimer = false;
				//  assign the text to 0...
				timerText.gameObject.GetComponent<Text> ().text = "0";
				//  controller game is won...
				gameControllerGameObject.gameObject.GetComponent <GameController>().ShowGameWinDialogue();
			}
		}

	}
}
