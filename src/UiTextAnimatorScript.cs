/*
 * Types out the Text component's starting content one character every 0.07 seconds, playing
 * texttype through the AudioSource for each character.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UiTextAnimatorScript : MonoBehaviour {

	Text txt;
	string story;
	public AudioClip texttype;
	AudioSource audioS;
	void Awake()
	{
		audioS = GetComponent<AudioSource> ();
		txt =GetComponent<Text>();
		story = txt.text;
		// Clearing the text after caching story lets PlayText rebuild it from empty.
		txt.text = string.Empty;
		StartCoroutine ("PlayText");
	}

	IEnumerator PlayText()
	{
		foreach(char c in story)
		{
			txt.text += c;
			audioS.PlayOneShot (texttype);
			yield return new WaitForSeconds (0.07f);
		}
	}
}
