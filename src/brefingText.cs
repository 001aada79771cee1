using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types the briefing set for a number into the Text beside it, one character per 0.07 seconds.
/// </summary>
public class brefingText : MonoBehaviour
{
	//	Briefing numbers and their texts, paired by index...
	public int[] briefingNumbers;
	public string[] briefingTexts;

	public void StartTyping(int briefingNumber)
	{
		int index = System.Array.IndexOf (briefingNumbers, briefingNumber);
		if (index < 0)
		{
			return;
		}
		StopAllCoroutines ();
		StartCoroutine (PlayText (briefingTexts [index]));
	}

	IEnumerator PlayText(string story)
	{
		Text txt = GetComponent<Text> ();
		txt.text = string.Empty;
		foreach (char c in story)
		{
			txt.text += c;
			yield return new WaitForSeconds (0.07f);
		}
	}
}
