using UnityEngine;

public class helifanrotate : MonoBehaviour {
	public float speed = 10;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per second around local Z, independent of frame rate.
		transform.Rotate (Vector3.forward, speed*Time.deltaTime);
	}
}
