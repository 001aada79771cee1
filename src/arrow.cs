using UnityEngine;

public class arrow : MonoBehaviour {
	public Transform point;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Re-aims the forward axis at point each frame, tracking its movement.
		transform.LookAt (point);
	}
}
