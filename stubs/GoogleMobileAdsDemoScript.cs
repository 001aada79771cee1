// Stand-in for the ad network script (not an ad network): no ad is shown. The interstitial only
// logs; a rewarded video answers the GameController on the object tagged GC by SendMessage with
// noadsavailable, or with onRewardedVideoCompleted when videoWatched is set, which only a test or
// the example does, to stand for a watched video.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static GoogleMobileAdsDemoScript instance;
	public bool videoWatched;

	void Awake()
	{
		instance = this;
	}

	public void ShowAdmobInterstitialAd()
	{
		Debug.Log("Interstitial ad: none shown");
	}

	public void ShowRewardBasedVideo()
	{
		GameObject.FindGameObjectWithTag("GC").SendMessage(videoWatched ? "onRewardedVideoCompleted" : "noadsavailable");
	}
}
