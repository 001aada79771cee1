using UnityEngine;

/// <summary>
/// Has no behaviour.
/// </summary>
public class LevelController : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
      
	}
	void Update () 
	{
	}
    void Mission1()
    {
     
    }
	
	
}
