// Stand-ins for the game's plug-ins, which no registry serves: Google Mobile Ads, Sdkbox IAP, Standard Assets'
// cross-platform input, UFPS, Simple Waypoint System, iTween, and the studio's ads and analytics managers.
// There is no network here: the ads and analytics managers write one line for each call.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class Reward : EventArgs {
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}

	/// <summary>LoadAd loads an ad at once; Show plays a loaded ad to its end and rewards it.</summary>
	public class RewardBasedVideoAd {
		public static RewardBasedVideoAd Instance { get; internal set; } = new RewardBasedVideoAd ();
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;
		bool loaded;

		public void LoadAd (AdRequest request, string adUnitId) {
			loaded = true;
			Console.WriteLine ("Admob: rewarded video loaded for " + adUnitId);
			OnAdLoaded?.Invoke (this, EventArgs.Empty);
		}

		public bool IsLoaded () => loaded;

		public void Show () {
			if (loaded) {
				loaded = false;
				Console.WriteLine ("Admob: rewarded video watched");
				OnAdRewarded?.Invoke (this, new Reward ());
			}
		}
	}
}

namespace Sdkbox {

	/// <summary>A product the store reports bought; the store here answers unpaid and sells nothing.</summary>
	public class Product {
		public string name;
		public string id;
	}
}

namespace UnityStandardAssets.CrossPlatformInput {

	public class ButtonHandler : MonoBehaviour {
		public void SetUpState () => Debug.Log ("Button released: " + name);
	}
}

namespace SWS {

	public class PathManager : MonoBehaviour {
	}
}

// UFPS
public class vp_DamageHandler : MonoBehaviour {
	public float CurrentHealth;
}

public class vp_SimpleCrosshair : MonoBehaviour {
}

public class vp_FPWeaponHandler : MonoBehaviour {
	public int StartWeapon;
}

/// <summary>The camera fade: an image over the screen whose alpha goes to the amount asked over the time asked.</summary>
public class iTween : MonoBehaviour {
	static iTween cameraFade;
	float from, to, duration, elapsed;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table [args [i]] = args [i + 1];
		}
		return table;
	}

	public static void CameraFadeAdd () {
		if (!cameraFade) {
			GameObject fade = new GameObject ("iTween Camera Fade");
			fade.AddComponent<Image> ().color = Color.clear;
			cameraFade = fade.AddComponent<iTween> ();
		}
	}

	public static void CameraFadeTo (Hashtable args) {
		cameraFade.from = cameraFade.GetComponent<Image> ().color.a;
		cameraFade.to = Convert.ToSingle (args ["amount"]);
		cameraFade.duration = Convert.ToSingle (args ["time"]);
		cameraFade.elapsed = 0;
	}

	void Update () {
		elapsed += Time.deltaTime;
		GetComponent<Image> ().color = new Color (0, 0, 0, Mathf.Lerp (from, to, duration > 0 ? elapsed / duration : 1));
	}
}

public static class TsAdsManager {
	public static void ShowAdmobInterstitial () => Console.WriteLine ("TsAdsManager: ShowAdmobInterstitial");
	public static void InitializeAdmobInterstitial () => Console.WriteLine ("TsAdsManager: InitializeAdmobInterstitial");
	public static void ShowUnityAd () => Console.WriteLine ("TsAdsManager: ShowUnityAd");
	public static void ShowChartboost () => Console.WriteLine ("TsAdsManager: ShowChartboost");
	public static void HideAdmob () => Console.WriteLine ("TsAdsManager: HideAdmob");
}

public static class Analytics {
	public static void LogScreen (string screen) => Console.WriteLine ("Analytics: LogScreen " + screen);
	public static void LogLevelStart (int level) => Console.WriteLine ("Analytics: LogLevelStart " + level);
	public static void LogLevelComplete (int level) => Console.WriteLine ("Analytics: LogLevelComplete " + level);
	public static void LogLevelFail (int level) => Console.WriteLine ("Analytics: LogLevelFail " + level);
	public static void LogEvent (string category, string action, float value) => Console.WriteLine ("Analytics: LogEvent " + category + " " + action + " " + value);
}
