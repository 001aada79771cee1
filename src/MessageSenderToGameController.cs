/*
 * When a Player-tagged collider enters this trigger, calls the GC-tagged GameController method
 * named by messageToSend through SendMessage.
 */
using UnityEngine;

public class MessageSenderToGameController : MonoBehaviour
{
	GameObject gameControllerGameObject; 
	public string messageToSend;

	void Start () 
	{
		gameControllerGameObject = GameObject.FindGameObjectWithTag ("GC");
	}
	void Update () 
	{
		
	}

	void OnTriggerEnter(Collider C)
	{
		if (C.gameObject.tag == "Player") 
		{
			gameControllerGameObject.gameObject.GetComponent <GameController>().SendMessage(messageToSend);
		}
	}
}
