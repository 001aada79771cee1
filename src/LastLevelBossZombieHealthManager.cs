/*
 * Mirrors the object's CharacterDamage hit points on an image tagged BZH, filling it by the share
 * left of the value read in Start.
 */
using UnityEngine;

public class LastLevelBossZombieHealthManager : MonoBehaviour
{

	private float totalHealth;
	private float hitPoints;
	private UnityEngine.UI.Image bossZombieHealthBar;
	
	void Start () 
	{
		

		totalHealth = gameObject.GetComponent<CharacterDamage>().hitPoints;


		bossZombieHealthBar = GameObject.FindGameObjectWithTag("BZH").gameObject.GetComponent<UnityEngine.UI.Image>();

	}

	void calculatingRemainingHealth()
	{
		hitPoints = gameObject.GetComponent<CharacterDamage>().hitPoints;

		// For example, 250 left of 1000 gives a fill of 0.25.
		float remainingHealth = (hitPoints / totalHealth); 

		bossZombieHealthBar.fillAmount = remainingHealth;
	}

	void Update ()
    {
		calculatingRemainingHealth();
    }
}
