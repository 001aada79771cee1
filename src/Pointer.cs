using UnityEngine;

/// <summary>
/// Aiming pointer; GameController's shooting modes set autocheck.
/// </summary>
public class Pointer : MonoBehaviour
{
	public static bool autocheck;
}
