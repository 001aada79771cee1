using UnityEngine;

public class Lookat : MonoBehaviour {
	public Transform target;
	public float speed;
	
	// Update is called once per frame
	void Update () {
		
		float step = speed * Time.deltaTime;
		// Moves at most speed units per second and never overshoots target.
		transform.position = Vector3.MoveTowards (transform.position, target.position, step);
	}
}
