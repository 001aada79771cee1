using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VacuumShaders.TerrainToMesh;
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;

/// <summary>
/// Scene-level controller for win, lose, pause, revive, tutorial and scene loading; most public
/// methods are wired to UI buttons or reached by SendMessage from other scripts.
/// </summary>
public class GameController : MonoBehaviour
{
    //  The Player GameObject...
    public GameObject playerGameobject;
    public GameObject NoVideoText;
    //Loading Bar
    public GameObject loadingScreen;
    private AsyncOperation async;

    //  Level Controls...

    //  This is the variable for getting the level that is to be loaded.
    public static int LoadedLevel;




    //  Determines if Game is won or lost...

    //  A boolean variable to determine if the game is won or lost...
    public bool gameWinlose = false;
    //  This is the array object that contains all the different levels...
    public GameObject[] levels;



    //  Winning related things...

    //  Winning Panel GameObject...
    public GameObject winPanel;
    //  Winning Panel Before Image...
    public GameObject winBeforePanelImage;




    //  Losing related stuff...

    //  Losing Panel Gameobject...
    public GameObject losePanel;
    //  Losing Panel Before Image...
    public GameObject loseBeforePanelImage;


    //  Pause Panel Things...

    //  Pause Panel GameObject...
    public GameObject pausePanel;

    public GameObject pausePanel1;
    //  Tutorial Panel GameObject...
    public GameObject tutorialPanel;





    /*	Shooting Controls   */

    //  Auto Shooting Button GameObject...
    public GameObject autoshoot;
    //  Manual Shooting Button...
    public GameObject manualshoot;
    //	Firing Button GameObject...
    public GameObject firebutton;




    


    //  Light Controls...
    
    //	Head-Torch Light GameObject...
    public GameObject headTorchLight;


    

    //  Message Object...
    public GameObject message;    


    //  Input Control Script...
    public InputControl inputCont;    

    

    //  Bullets/Ammo Controls...
    
    //	The Text Object For Showing Remaining Bullets...
    public Text leftbullet;
    //	Bullets Int...
    public static int bulletremaining;
    


    
    //	Level Win Stats...

    //	Total Kills...
    public Text Totalkill;
    //	Total Kill Cash...
    public Text totalkillcash;
    //	Headshot Kills...
    public Text headshot;
    //	Headshot Cash...
    public Text headshotcash;
    //	Total Cash...
    public Text totalcash;
    //	Headshot Number...
    public static int headshotnumber;


    /// <summary>
    /// This logs only; rewarded ads are shown through playUnityRewardedVideo instead.
    /// </summary>
    public void ShowRewardedAd()
    {
        Debug.Log("fsdfds");
    }

    /// <summary>
    /// Revives the player once a rewarded video finishes, so the reward is the revive itself.
    /// </summary>
    private void onRewardedVideoCompleted()
    {

        reviveFunction();
    }


    // Use this for initialization
    void Start ()
	{
        // Calling ManualShooting Function...
        ManualShooting ();
		//	Setting the variable to 0 at the time of level start...
		headshotnumber = 0;
        //  Activating the message object...
        message.SetActive (true);
        // Setting Audio Level...
        AudioListener.volume = 1;
		//	Calling SpawningLevel Function...
		SpawningLevel ();
        //  Assigning the InputControl script...
        inputCont = playerGameobject.GetComponent<InputControl>();
	}

    /// <summary>
    /// Resumes time as the message closes, so it undoes any timeScale of 0 set while the message
    /// was up.
    /// </summary>
    public void messagehide()
    {
        //  Deactivating the object...
        message.SetActive(false);
        //  Setting TimeScale to 1...
        Time.timeScale = 1;
    }
	
    //  Function Defining when game is set for auto shooting...
    public void AutoShooting()
    {
        //  Deactivating auto button...
        autoshoot.SetActive(false);
        //  Deactivating fire button...
        firebutton.SetActive(false);
        //  Setting boolean AutoCheck to false...
        Pointer.autocheck = false;
    }
    //  Manual Shooting function defining when the game is set to fire...
    public void ManualShooting()
    {
        //  Deactivating the manual shooting button...
        manualshoot.SetActive(false);
        //  Deactivating the auto shooting button...
        autoshoot.SetActive(false);
        //  Activating the fire button...
        firebutton.SetActive(true);
        //  Setting the boolean automatic check to true...
        Pointer.autocheck = true;
    }

    //	Hiding banner...
    public void hideBanner()
    {
        //  Checking if the level loading is 1, show the tutorial panel...
        if(PlayerPrefs.GetInt(PP.LevelToLoadPrefs) == 1)
        {
            //  Setting TimeScale to 0 in order to stop time...
            Time.timeScale = 0;
            //  Activating tutorial Panel...
            tutorialPanel.SetActive(true);
        }


    }
    //  Hiding Tutorial Panel...
    public void hideTutorial()
    {
        //  Setting TimeScale to 1 in order to start time again...
        Time.timeScale = 1;
        //  Deactivating the tutorial panel...
        tutorialPanel.SetActive(false);
    }
	
    //	Spawning LEvel...
	void SpawningLevel()
	{
        //  Checks if the LevelToLoadPrefs is available...
		if (PlayerPrefs.HasKey (PP.LevelToLoadPrefs)) 
		{
			
		}
        else
            //  If LevelToLoadPrefs is not available, set value 1...
		{
			// First run has no saved level, so play begins at level 1; SpawningLevel and
			// LoadedLevel depend on this key existing.
			PlayerPrefs.SetInt (PP.LevelToLoadPrefs, 1);	
		}

        //  Assigning loaded level...
        LoadedLevel = PlayerPrefs.GetInt (PP.LevelToLoadPrefs);
	}

    /// <summary>
    /// LateUpdate runs after every Update, so the label shows the bullet count after this frame's
    /// shots.
    /// </summary>
    void LateUpdate()
    {
        //  Showing Remaining Bullets...
		leftbullet.text = bulletremaining.ToString ();
    }
	
     void Update()
    {

     
    }

  
    //	Showing Win Dialogue...
    public void ShowGameWinDialogue()
    {
        //  A lose already asked for stands...
        if (IsInvoking("showLoseBeforePanelImage"))
            return;

        //  Invoking a function for before effect with time delay...
        Invoke("showWinBeforePanelImage", 2.0f);

        //  Saving the winning levels in the prefs so when the user starts again
        //  the levels that they were winning previously are still unlocked for them...
        if(PlayerPrefs.GetInt(PP.LevelToLoadPrefs) == PlayerPrefs.GetInt(PP.UnlockedLevelPrefs))
        {
            // Unlocks the next level only when the level just won is the furthest one unlocked;
            // replaying an earlier level unlocks nothing.
            PlayerPrefs.SetInt(PP.UnlockedLevelPrefs, PlayerPrefs.GetInt(PP.UnlockedLevelPrefs) + 1);
        }


        //  Setting the boolean gameWinLose to true...
        if (LoadedLevel != 1 && !gameWinlose)
        {
            // For level 1 gameWinlose stays false, so a lose dialogue arriving later can still
            // open the lose panel over a win there.
            gameWinlose = true;
        }


    }
	
	//  Function to show Before Panel Image...
    void showWinBeforePanelImage() 
    {
		// Cash rule: 100 per kill plus 50 per headshot; 8 kills and 3 headshots give 800 + 150 =
		// 950.
		UnityEngine.Debug.Log (LevelHandler.killcount);
		UnityEngine.Debug.Log (LevelHandler.killcount * 100);
		UnityEngine.Debug.Log (headshotnumber);
		UnityEngine.Debug.Log (headshotnumber * 50);

		//	Displaying Stuff...
		Totalkill.text = LevelHandler.killcount.ToString();
		// These amounts must match the sum added to CashPrefs below, or the panel will show a
		// different total from what is saved.
		totalkillcash.text = (LevelHandler.killcount * 100).ToString();
		headshot.text = headshotnumber.ToString();
		headshotcash.text = (headshotnumber*50).ToString();
		// Cash is banked here, when the delayed panel opens, not at the moment of the win call;
		// each call adds again.
		PlayerPrefs.SetInt (PP.CashPrefs, PlayerPrefs.GetInt (PP.CashPrefs) + (LevelHandler.killcount * 100) + (headshotnumber * 50));
		totalcash.text = ((LevelHandler.killcount * 100) + (headshotnumber * 50)).ToString();

		//  Activating Win Panel...
		winPanel.SetActive(true);

        //  Setting TimeScale to 0...
        Time.timeScale = 0;
    }


	/// <summary>
	/// Reads the zombie total from the object tagged MC but stores nothing.
	/// </summary>
	void savingPrefs()
	{
		int totalZombies = GameObject.FindGameObjectWithTag ("MC").gameObject.GetComponent<Level2>().totalZombiesToSpawn;
	}

    //  Function to show Loose Dialogue...
    public void ShowGameLoseDialogue()
    {
        //  Invoking show Loose Function with delay...
        Invoke("showLoseBeforePanelImage" , 2.0f);
    }

    //  Function to show Loose Image...
    private void showLoseBeforePanelImage()
    {
        //  Checking if the game is won or lost...
        if (!gameWinlose)
        {
            //  Setting the boolean to true...
            gameWinlose = true;
            //  Activating Lose Panel...
            losePanel.SetActive(true);	        
	    }
	    //  Setting TimeScale to 0...
        Time.timeScale = 0;
    
    }


    //  Function to handle button clicks during gameplay...
    public void gamePlayButtonClick(Button B)
    {
        //  Checks the name of the button...
        switch (B.name)
        {
            //  Head-Torch Button...
            case "torch":
                //  If the head-torch-light is enabled, deactivate it...
                if (headTorchLight.GetComponent<Light>().enabled)
                {
                    // Toggles only the Light component, so the torch object itself stays active.
                    headTorchLight.GetComponent<Light>().enabled = false;
                }
                else
                {
                    //  Otherwise, activate it...
                    headTorchLight.GetComponent<Light>().enabled = true;
                }
                // UI button names pick the action, so renaming a button in the scene silently
                // moves it to the default case.
                break;

            //  Next Level Button...
            case "cnext":
                //  Calling the Admob...                 
                GoogleMobileAdsDemoScript.instance.ShowAdmobInterstitialAd();
                //  Setting TimeScale to 1...
                Time.timeScale = 1;            

                //  Checks if the loaded-levels is greater then 15...
                if(PlayerPrefs.GetInt(PP.LevelToLoadPrefs) >= 15)
                {
                    //  If the loaded-levels is greater then 15, set the LevelToLoadPrefs to 1 after the completion of current level...
                    PlayerPrefs.SetInt(PP.LevelToLoadPrefs, 1);
                }
                else
                {
                    //  Otherwise, set the LevelToLoadPrefs to next level...
                    PlayerPrefs.SetInt(PP.LevelToLoadPrefs, PlayerPrefs.GetInt(PP.LevelToLoadPrefs) + 1);
                }



                //  Calling LevelCoroutine to load next level and passing the current level...
                StartCoroutine(LevelCoroutine(SceneManager.GetActiveScene().name));

                //  Showing loading screen...
                loadingScreen.SetActive(true);
                // Level 15 or above wraps back to level 1 before the reload.
                break;
            // Revive runs later, when the ad reports completion through onRewardedVideoCompleted.
            case "loserevive":
                playUnityRewardedVideo();
                break;

            //  Fail Next Level Button...  
            case "fnext":
                //  Calling Admob...
                GoogleMobileAdsDemoScript.instance.ShowAdmobInterstitialAd();
                //  Setting TimeScale to 1...
                Time.timeScale = 1;

                //  Calling LevelCoroutine to load current level again...
                StartCoroutine(LevelCoroutine(SceneManager.GetActiveScene().name));
                //  Showing loading screen...
                loadingScreen.SetActive(true);                
                // Failing does not change LevelToLoadPrefs, so reloading the scene replays the
                // same level.
                break;

            //  Pause Button...
            case "pause":
                //  Calling Admob...
                GoogleMobileAdsDemoScript.instance.ShowAdmobInterstitialAd();
                //  Setting audio listener volume to 0 and turning off sounds...
                AudioListener.volume = 0;
                //  Activating Pause panel...
                pausePanel.SetActive(true);
                //  Setting TimeScale to 0 and stopping time...
                Time.timeScale = 0;
                // Pause mutes all audio with volume 0, and resume must set it back to 1.
                break;

            //  Resume Button...
            case "resume":
                //  Setting TimeScale to 1 and starting time again...
                Time.timeScale = 1;
                //  Setting audio listener volume to 1 and showing sounds...
                AudioListener.volume = 1;
                //  Deactivating Pause panel...
                pausePanel.SetActive(false);
                //  Setting TimeScale to 1...
                Time.timeScale = 1;
                // Both timeScale writes set 1, so only one is needed for the effect.
                break;


            //  Main Menu Button...
            case "mainmenu":
                //  Calling Admob...
                GoogleMobileAdsDemoScript.instance.ShowAdmobInterstitialAd();
                //  Setting TimeScale to 1...
                Time.timeScale = 1;

                //  Calling LevelCoroutine to load the mainmenu scene...
                StartCoroutine(LevelCoroutine("mainmenu"));
                //  Showing Loading Screen...
                loadingScreen.SetActive(true);
                // "mainmenu" must match a scene name in the build settings.
                break;


            //  Replay Button...
            case "replay":
                //  Calling Admob...
                GoogleMobileAdsDemoScript.instance.ShowAdmobInterstitialAd();
                //  Setting Audio Listener Volume to 1 and showing the sounds...
                AudioListener.volume = 1;

                //  Calling LevelCoroutine to load current level again...
                StartCoroutine(LevelCoroutine(SceneManager.GetActiveScene().name));
                //  Showing loading screen
                loadingScreen.SetActive(true);
                // Replay restores volume but leaves timeScale as it is; the next scene starts with
                // that value.
                break;

            // Unknown button names are ignored.
            default:
                break;
        }
    }

    /// <summary>
    /// Clearing gameWinlose lets a later loss show the lose panel again.
    /// </summary>
    public void reviveFunction()
    {
        //  Setting full health...
        playerGameobject.GetComponent<FPSPlayer>().SendMessage("reviveFullHealth");

        //  Deactivating LosePanel
        losePanel.SetActive(false);
        //  Setting boolean GameWinLose to false...
        gameWinlose = false;
        //  Setting TimeScale to 1...
        Time.timeScale = 1;
    }
	
	//	Loading Level...
	IEnumerator LevelCoroutine (string str)
	{
        //  Loading scene at back...
        async = SceneManager.LoadSceneAsync(str);
        //  allowing the scene to activate once loaded...
        async.allowSceneActivation = true;
        //  assigning a temperory variable to assign value for loading bar...
        float perc = 0.01f;
        //  Runs till the async is done...
        while (!async.isDone)
        {
            // perc only eases toward 1 and is not shown anywhere; activation is allowed, so the
            // scene switches as soon as loading ends.
            yield return null;
            //  The Loading Bar...
            perc = Mathf.Lerp(perc, 1f, 0.015f);
        }
		
	}


	/// <summary>
	/// Completion is reported back via onRewardedVideoCompleted; a failure is reported via
	/// noadsavailable.
	/// </summary>
	public void playUnityRewardedVideo()
	{
        GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo();

	}

    /// <summary>
    /// Called when no rewarded video can be shown.
    /// </summary>
    public void noadsavailable()
    {
        NoVideoText.SetActive(true);
        NoVideoText.GetComponent<Text>().text = "Video Not Available";
    }

    /// <summary>
    /// Second pause panel, toggled without changing time or audio.
    /// </summary>
    public void Pause1()
    {
     pausePanel1.SetActive(true);
     
    }
    public void Resume1()
    {
    pausePanel1.SetActive(false);
     
    }


}
