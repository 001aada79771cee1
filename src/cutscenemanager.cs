/*
 * After 28 seconds, or when Skip is called, shows loadingPanel and loads the gameplay scene a
 * further 8 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class cutscenemanager : MonoBehaviour {
	public GameObject loadingPanel;
	AsyncOperation async; 
	// Use this for initialization
	void Start () {
		Invoke("LoadScene", 28);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void LoadScene()
	{
		loadingPanel.SetActive (true);
		StartCoroutine (LevelCoroutine("gameplay"));
	}

	public void Skip()
	{
		loadingPanel.SetActive (true);
		StartCoroutine (LevelCoroutine("gameplay"));
	}

	IEnumerator LevelCoroutine(string str)
	{
		// The panel stays visible through this 8-second wait before the synchronous load.
		yield return new WaitForSeconds (8);
		SceneManager.LoadScene(str);
	}
}
