/*
 * Holds static PlayerPrefs key names for level, unlock, cash, sound and music settings, so scripts
 * share one spelling of each key.
 */
using UnityEngine;

public class PP : MonoBehaviour
{
    public static string LevelToLoadPrefs = "letoloprefs";
    public static string UnlockedLevelPrefs = "unleprefs";
    public static string CashPrefs = "caprefs";
    public static string soundPrefs = "soprefs";
    public static string musicPrefs = "muprefs";

    void Start()
    {
      
    }

    void Update()
    {
      
    }
}
