/*
 * Acts as a pickup and drop point for switching between on-foot play and driving. At Start it
 * moves to the tagged CPPSpawner or CDPSpawner position, depending on picker. A Player entering
 * hides the player's objects and crosshair and shows the car canvas and camera. A PlayerCar
 * entering reverses that, places the player at pSpawner and replaces the car with a carModel copy.
 * In either case the point then deactivates itself.
 */
using UnityEngine;

public class carpickdrop : MonoBehaviour {
	public GameObject car;
	public GameObject carCanvas;
	public GameObject carCamera;
	public GameObject player;
	public GameObject playerCamera;
	public GameObject playerEffects;
	public GameObject playerWeapons;
	public GameObject playerBody;
	public GameObject playerCanvas;
	public Transform pSpawner;
	public GameObject cppSpawner;
	public GameObject cdpSpawner;
	public bool picker;
	public GameObject carModel;
	public GameObject crossH;
	// Use this for initialization
	void Start () 
	{
		// These lookups overwrite any Inspector values, and FindWithTag only finds active objects,
		// so the tagged spawners and crosshair must be active when Start runs.
		cppSpawner =  GameObject.FindWithTag ("CPPSpawner");
		cdpSpawner =  GameObject.FindWithTag ("CDPSpawner");
		crossH = GameObject.FindWithTag ("CrossH");
		if (picker) 
		{
			transform.position = cppSpawner.transform.position;
		}
		else {
			transform.position = cdpSpawner.transform.position;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}


	void OnTriggerEnter(Collider other){
		if (other.tag == "Player") {
			player.SetActive (false);
			playerCanvas.SetActive (false);
			playerCamera.SetActive (false);
			playerEffects.SetActive (false);
			playerWeapons.SetActive (false);
			playerBody.SetActive (false);
			carCanvas.SetActive (true);
			carCamera.SetActive (true);
			crossH.SetActive (false);
			this.gameObject.SetActive (false);
		}
		if (other.tag == "PlayerCar") {
			player.SetActive (true);
			playerCanvas.SetActive (true);
			playerCamera.SetActive (true);
			playerEffects.SetActive (true);
			playerWeapons.SetActive (true);
			playerBody.SetActive (true); 
			carCanvas.SetActive (false);
			carCamera.SetActive (false);
			crossH.SetActive (true);

			player.transform.position = pSpawner.position;
			player.transform.rotation = pSpawner.rotation;
			car.gameObject.SetActive (false);
			Instantiate (carModel, this.transform.position, this.transform.rotation);
			this.gameObject.SetActive (false);
		}
	}
}
