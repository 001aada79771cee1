/*
 * Counts a UI number up toward NumberToReach, one step per frame with a sound, then mutes the
 * sound and, once, sends assigningLoseText (object named L) or assigningText to the GC-tagged
 * GameController.
 */
using UnityEngine;

public class textCountingScript : MonoBehaviour
{
	public int NumberToReach;
	int textInteger;
	bool messageSent;
	void Start () 
	{
	}

	
	// Update is called once per frame
	void Update ()
	{
		if (textInteger < NumberToReach)
		{
			if (gameObject.name == "zombieKilled") 
			{
			textInteger ++;
			} 
			else if (NumberToReach < 8)
			{

				textInteger ++;
			} 
			else 
			{
				// Targets of 8 or more step by 5, so a target of 12 shows 5, 10, then ends at 15.
				textInteger = textInteger+5;
			}
			
			gameObject.GetComponent<UnityEngine.UI.Text> ().text = textInteger.ToString();
			gameObject.GetComponent<AudioSource> ().Play ();
		}
			
		else  if (!messageSent)
		{
			messageSent = true;
			gameObject.GetComponent<AudioSource> ().mute = true;

			if (gameObject.name == "L") 
			{
				GameObject.FindGameObjectWithTag("GC").gameObject.GetComponent<GameController>().SendMessage("assigningLoseText");

			} 

			else
				
			{
				GameObject.FindGameObjectWithTag("GC").gameObject.GetComponent<GameController>().SendMessage("assigningText");

			}
		}
	}


}
