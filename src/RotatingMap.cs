using UnityEngine;

/// <summary>
/// Spins 60 degrees per second about the x axis.
/// </summary>
public class RotatingMap : MonoBehaviour
{


	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Scaled by deltaTime, so the speed does not depend on frame rate.
		gameObject.transform.Rotate (Vector3.right * Time.deltaTime * 60);
	}
}
