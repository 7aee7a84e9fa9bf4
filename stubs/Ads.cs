// Stand-ins for the ad SDKs (Chartboost, nend, AdMob): each prints what it is asked to do.
using System;
using UnityEngine;

namespace ChartboostSDK {
	public enum CBLocation { Default }

	public static class Chartboost {
		public static void showInterstitial (CBLocation l) => Console.WriteLine("Chartboost showInterstitial " + l);
		public static void showMoreApps (CBLocation l) => Console.WriteLine("Chartboost showMoreApps " + l);
	}
}

public class NendAd : MonoBehaviour {
	void Say (string s) => Console.WriteLine(GetType().Name + " " + s);
	public void Resume () => Say("Resume");
	public void Show () => Say("Show");
	public void Pause () => Say("Pause");
	public void Hide () => Say("Hide");
}

public class NendAdBanner : NendAd { }

public class NendAdIcon : NendAd { }

public static class NendUtils {
	public static NendAdBanner GetBannerComponent (string name) => GameObject.Find(name).GetComponent<NendAdBanner>();
	public static NendAdIcon GetIconComponent (string name) => GameObject.Find(name).GetComponent<NendAdIcon>();
}

public class AdMobManager : MonoBehaviour {
	public void show () => Console.WriteLine("AdMob show");
	public void hide () => Console.WriteLine("AdMob hide");
}
