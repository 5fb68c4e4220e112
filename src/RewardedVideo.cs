/*
 * Keeps one persistent object that loads and shows AdMob rewarded videos. When a reward is
 * granted, it advances the level and returns to level selection.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;


public class RewardedVideo : MonoBehaviour
{

	public static RewardedVideo instance = null;


	private RewardBasedVideoAd rewardBasedVideoAd;

	bool oneTimeCheck;
	/// <summary>
	/// The first instance becomes instance and any later one destroys its own GameObject.
	/// DontDestroyOnLoad keeps the object across scene loads.
	/// </summary>
	void Awake (){
		
		if (instance == null) {
			
			instance = this;
		}
		
		else if (instance != this) {
			
			Destroy(gameObject);
		}
		
		DontDestroyOnLoad(gameObject);
	}
	// Use this for initialization


	void Start ()
	{

		this.rewardBasedVideoAd = RewardBasedVideoAd.Instance;

		// The load is delayed by two seconds, so the handlers below are attached before any
		// request goes out.
		Invoke("RequestRewardBasedVideo",2);

		rewardBasedVideoAd.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideoAd.OnAdLoaded += this.HandleOnAdLoaded;
		rewardBasedVideoAd.OnAdRewarded += this.HandleRewardBasedVideoRewarded;

	}
	
	public void RequestRewardBasedVideo()
	{
		// The ad unit id comes from GameConstants, and the request is built with default settings.
		string adUnitId = GameConstants.AdmobRewardedVideoID;
		
		AdRequest request = new AdRequest.Builder().Build();
		this.rewardBasedVideoAd.LoadAd(request, adUnitId);
	}


	public void showAdmobRewardedVideo()
	{
		// If no video is loaded, this falls back to GamePlayManager.ShowRewardedAd, so a
		// GamePlayManager must exist in the current scene.
		GamePlayManager gpm = FindObjectOfType<GamePlayManager>();

		if (rewardBasedVideoAd.IsLoaded ())
		{
			rewardBasedVideoAd.Show ();
		} else {
			
			gpm.ShowRewardedAd();

		}

	}
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		GamePlayManager gpm = FindObjectOfType<GamePlayManager>();
		
		Debug.Log ("Unity AdmobRewardGiven");
		// Advances the level through GamePlayManager before switching to level selection. The
		// analytics event records activeLevel as its value.
		gpm.nextLevel ();
		Application.LoadLevel ("LevelSelection");
			Analytics.LogEvent ("RewardedVideo", "AdMobSkipLevel", GameConstants.activeLevel);
		
	}
	
	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("Admob RewardedVideo FailedToLoad");

		Debug.Log("Admob RewardedVideo FailedToLoad 2");

	}
	
	public void HandleOnAdLoaded(object sender, EventArgs args)
	{
		Debug.Log("OnAdLoaded event received.");
		Debug.Log("OnAdLoaded event received. 2");


	}
	


}
