/*
 * Spins at 100 degrees per second and eases toward one of two markers; entering a trigger named Up
 * or Down swaps the target, so it bobs between them.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
	public Transform	upArrow;
	public Transform	downArrow;
	public bool movingUp;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Rotate (Vector3.up *Time.deltaTime * 100.0f);
		if (movingUp) 
		{
			// Covers a tenth of the remaining gap each frame, so the pace depends on frame rate.
			transform.position = Vector3.Lerp(transform.position , upArrow.transform.position, 0.1f);
		} 
		else 
		{
			transform.position = Vector3.Lerp(transform.position , downArrow.transform.position, 0.1f);
		}
	}

	void OnTriggerEnter (Collider C)
	{

		if (C.gameObject.name == "Up") 
		{
			movingUp = false;
		}
		if (C.gameObject.name == "Down") 
		{
			movingUp = true;
		}

	}

}
