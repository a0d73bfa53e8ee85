/*
 * Runs the native ad plugin through Android Java calls and refreshes the banner on a timer. If the
 * pro-version flag is set, Awake disables the component, and a component disabled in Awake does
 * not get its Start call. Start is a coroutine that requests one interstitial. It then calls
 * showAds again every refreshTime seconds for as long as the object lives. showAd and hideAd make
 * single static calls on the banner plugin class and can be reached through Instance.
 */
using UnityEngine;
using System.Collections;


public class AdmobViewManager : MonoBehaviour
{
	
	public static AdmobViewManager Instance;
    public string admobBannerPublisherId = "Your admob Banner publisher id";
    public string admobInterstitialPublisherId = "Your admob Interstitial publisher id";
    public string testDeviceId = "test device id";
	public float refreshTime = 30; // time in seconds to refresh ads
	
	
	void Awake()
	{	
       if (Select_Player_Helecopter._isproversion == true)
        {
            enabled = false;
        }
		// Instance is assigned even when the component was just disabled, so showAd and hideAd
		// through Instance still reach the plugin.
		Instance = this;
		
	}

	public void showAd()
	{
        print("werbung wieder ein");
		AndroidJavaClass plugin = new AndroidJavaClass("at.selneria.googleplayservice.AdmobViewManager");
		plugin.CallStatic("showAd");
	}

	public void hideAd()
	{
        print("keine werbung");
		AndroidJavaClass plugin = new AndroidJavaClass("at.selneria.googleplayservice.AdmobViewManager");
		plugin.CallStatic("hideAd");
	}

	IEnumerator Start()
	{
        print("nochmal werbung");

        AndroidJavaClass Interstitialplugin = new AndroidJavaClass ("at.selneria.googleplayservice.Interstitial");
		AndroidJavaClass InterstitialunityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Interstitialactivity = InterstitialunityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		Interstitialplugin.CallStatic ("showInterstitial", Interstitialactivity, admobInterstitialPublisherId, testDeviceId);

		AndroidJavaClass plugin = new AndroidJavaClass("at.selneria.googleplayservice.AdmobViewManager");
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		// The loop never exits by itself and ends only when the coroutine stops with the object.
		while (true)
		{
            plugin.CallStatic("showAds", activity, admobBannerPublisherId, testDeviceId);
			yield return new WaitForSeconds(refreshTime);
		}
	}
	
}
