/*
 * On contact with a collider tagged HBC, swaps this object for spawned heliPrefab and parttcle
 * copies at its pose and frees the camera.
 */
using UnityEngine;

public class Helicopter : MonoBehaviour {
	public GameObject heliPrefab;
	public GameObject parttcle;
	public GameObject cam;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "HBC") {
			Debug.Log ("sjgjkhsjagsaj");
			Instantiate (heliPrefab, this.transform.position, this.transform.rotation);
			Instantiate (parttcle, this.transform.position, this.transform.rotation);
			cam.GetComponent<Animator> ().enabled = false;
			// Unparenting keeps the camera active after this object is deactivated.
			cam.transform.parent = null;
			gameObject.SetActive (false);
		}
	}
}
