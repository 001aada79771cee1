// Stand-in for the first-person kit's scripts (not that kit): InputControl, FPSPlayer and
// CharacterDamage, with only the members the game's scripts use.
using UnityEngine;

//	Player input; GameController keeps a reference and calls nothing on it...
public class InputControl : MonoBehaviour
{
}

//	The player's health; GameController's revive sends reviveFullHealth...
public class FPSPlayer : MonoBehaviour
{
	public float hitPoints;
	public float maximumHitPoints = 100;

	void reviveFullHealth()
	{
		hitPoints = maximumHitPoints;
	}
}

//	A zombie's health, set by Level2 and read by the boss health bar...
public class CharacterDamage : MonoBehaviour
{
	public float hitPoints;
}
