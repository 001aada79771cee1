using UnityEngine;

public class helicoptercollision : MonoBehaviour {
	public GameObject body1;
	public GameObject body2;
	public GameObject body3;
	public GameObject blast;
	public GameObject fire;
	public GameObject cheel;
	public GameObject Loading;
	GameObject rootobj;
	// Use this for initialization
	void Start () {
		Invoke ("wait", 45f);
	}

	void wait()
	{
		cheel.SetActive (true);
	}

	void OnTriggerEnter(Collider C){
		if (C.gameObject.name == "Ptera") {
			
			C.gameObject.SetActive (false);
			 rootobj = gameObject.transform.root.gameObject;
			// Parts are unparented before the root is destroyed, so they survive and fall under
			// physics; this object too, so the load invoked below still runs.
			body1.transform.parent = null;
			body2.transform.parent = null;
			body3.transform.parent = null;
			transform.parent = null;
			blast.SetActive (true);
			Destroy (rootobj);
			fire.SetActive (true);
			body1.GetComponent<Rigidbody> ().isKinematic = false;
			body2.GetComponent<Rigidbody> ().isKinematic = false;
			body3.GetComponent<Rigidbody> ().isKinematic = false;
	  	 	// The two-second delay lets the blast show before the next level loads.
	  	 	Invoke("waitforload",2f);
		}
	}
	public void waitforload()
	{
		Loading.SetActive (true);
		Application.LoadLevel ("gameplay 1");
	}
	// Update is called once per frame
	void Update () {
		
	}
}
