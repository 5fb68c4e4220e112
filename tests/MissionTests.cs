using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MissionTests : World {

	static string text (string name) => find (name).GetComponent<Text> ().text;

	[Fact]
	public void aMissionStartsInItsAreaAtItsStartingPointWithFreshFlags () {
		GameConstants.enemyDeadCount = 4;
		GameConstants.isLevelFail = true;
		GameConstants.activeCharacter = 2;
		mission (2);
		Transform player = find ("player").transform, start = find ("startingPoint2").transform;
		Assert.True (shown ("mission2"));
		Assert.Equal (start.position, player.position);
		Assert.Equal (start.eulerAngles.y, player.eulerAngles.y, 2);
		Assert.Equal (2, player.GetComponent<vp_FPWeaponHandler> ().StartWeapon);
		Assert.Equal ("0 / 9", text ("enemyCount"));
		Assert.False (GameConstants.isLevelFail);
		Assert.True (find ("next").activeSelf);
		Assert.False (shown ("skip"));
	}

	[Fact]
	public void theLastMissionOffersNoNextMission () {
		mission (8);
		Assert.False (find ("next").activeSelf);
	}

	[Fact]
	public void skippingTheStartCutsceneBringsTheGameInOnce () {
		play ("load GamePlay");
		Assert.True (shown ("skip") && shown ("startScene"));
		Assert.False (shown ("player") || shown ("mainCanvas") || shown ("dialog"));
		play ("tap GamePlayManager.skipStartCS", "wait 1");
		Assert.True (shown ("player") && shown ("mainCanvas") && shown ("dialog") && shown ("mission1"));
		Assert.False (shown ("startScene"));
		Assert.Equal (find ("startingPoint1").transform.position, find ("player").transform.position);
		play ("move player 5 0 5", "wait 10");
		Assert.Equal (new Vector3 (5, 0, 5), find ("player").transform.position);
	}

	[Fact]
	public void theStartCutsceneBringsTheGameInAtItsEnd () {
		play ("load GamePlay", "wait 9.9");
		Assert.False (shown ("player"));
		play ("wait 0.2");
		Assert.True (shown ("player") && shown ("mission1"));
	}

	[Fact]
	public void theKillTargetOfMission1SlowsTimeThenCompletes () {
		mission (1);
		play ("kill 7", "wait 0.1");
		Assert.Equal ("7 / 7", text ("enemyCount"));
		Assert.Equal (0.25f, Time.timeScale);
		play ("wait 5");
		Assert.True (shown ("levelCompletePanel"));
	}

	[Theory]
	[InlineData (5, "Now Save the Boss!", "level5Civilian", 1)]
	[InlineData (8, "Now Goto the Bomb and Diffuse It!", "level8Bomb", 1)]
	[InlineData (2, "Now Goto the Bomb and Diffuse It!", "dialog", 0)]
	public void theKillTargetOfAnObjectiveMissionShowsTheObjective (int level, string objective, string brought, int released) {
		mission (level);
		play ("kill " + GameConstants.enemyCount [level - 1], "wait 5");
		Assert.Equal (objective, text ("dialogText"));
		Assert.True (shown (brought));
		Assert.Equal (released, count ("Button released: shoot"));
		Assert.False (shown ("levelCompletePanel"));
	}

	[Fact]
	public void oneKillShortOfTheTargetDoesNothing () {
		mission (4);
		play ("kill 10", "wait 5");
		Assert.Equal ("10 / 11", text ("enemyCount"));
		Assert.Equal (1, Time.timeScale);
		Assert.False (shown ("levelCompletePanel"));
	}

	[Fact]
	public void completingAMissionUnlocksTheNextAndLogsIt () {
		mission (1);
		play ("tap GamePlayManager.LevelComplete");
		Assert.True (shown ("levelCompletePanel"));
		Assert.False (get<AudioListener> ().enabled || find ("player").GetComponent<vp_SimpleCrosshair> ().enabled);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (2, PlayerPrefs.GetInt (GameConstants.unlockedLevels));
		Assert.Contains ("unlockedLevels=2", File.ReadAllText ("playerprefs.txt"));
		Assert.Equal (1, count ("LogLevelComplete 1"));
	}

	[Fact]
	public void replayingAnEarlierMissionKeepsTheUnlockedCount () {
		PlayerPrefs.SetInt (GameConstants.unlockedLevels, 5);
		mission (2);
		play ("tap GamePlayManager.LevelComplete");
		Assert.Equal (5, PlayerPrefs.GetInt (GameConstants.unlockedLevels));
		Assert.Equal (3, GameConstants.activeLevel);
	}

	[Fact]
	public void missions3And6UnlockTheCars () {
		mission (3);
		play ("tap GamePlayManager.LevelComplete");
		Assert.True (shown ("unlockPanel"));
		Assert.Equal (1, PlayerPrefs.GetInt (GameConstants.car1));
		Assert.Equal (0, PlayerPrefs.GetInt (GameConstants.car2));
		mission (6);
		play ("tap GamePlayManager.LevelComplete");
		Assert.True (shown ("unlockPanel2"));
		Assert.Equal (1, PlayerPrefs.GetInt (GameConstants.car2));
	}

	[Fact]
	public void theRatePromptComesOnTheFourthCompletion () {
		mission (3);
		play ("tap GamePlayManager.LevelComplete", "tap GamePlayManager.LevelComplete", "tap GamePlayManager.LevelComplete");
		Assert.False (shown ("rateUsPanel"));
		play ("tap GamePlayManager.LevelComplete");
		Assert.True (shown ("rateUsPanel"));
		play ("tap GamePlayManager.RateUs");
		Assert.Contains ("OpenURL: " + GameConstants.rateUsLink, log.ToString ());
		Assert.Equal (1, PlayerPrefs.GetInt (GameConstants.rateUs));
		Assert.False (shown ("rateUsPanel"));
	}

	[Fact]
	public void theRatePromptSkipsAPlayerWhoRated () {
		PlayerPrefs.SetInt (GameConstants.rateUs, 1);
		GameConstants.rateUsCount = 3;
		mission (3);
		play ("tap GamePlayManager.LevelComplete");
		Assert.False (shown ("rateUsPanel"));
		Assert.Equal (0, GameConstants.rateUsCount);
	}

	[Fact]
	public void runningOutOfTimeFailsTheMissionOnce () {
		mission (3);
		play ("set Timer.timeLeft 1", "wait 2.5");
		Assert.True (shown ("levelFailPanel"));
		Assert.True (get<Timer> ().stop);
		Assert.Equal (0, Time.timeScale);
		play ("tap GarbageTruck.Fail", "wait 1");
		Assert.Equal (1, count ("LogLevelFail 3"));
		Assert.Equal (1, count ("ShowUnityAd"));
		play ("tap GamePlayManager.toggleConfirmPanel true");
		Assert.True (shown ("confirmPanel"));
		Assert.False (shown ("levelFailPanel"));
		play ("tap GamePlayManager.toggleConfirmPanel false");
		Assert.True (shown ("levelFailPanel"));
		Assert.False (shown ("confirmPanel"));
	}

	[Fact]
	public void killingTheCivilianFailsTheMission () {
		mission (5);
		play ("tap GamePlayManager.GameOver2");
		Assert.True (shown ("civilianKilledPanel"));
		Assert.True (get<Timer> ().stop);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, count ("LogLevelFail 5"));
	}

	[Fact]
	public void pauseFreezesTheMissionAndResumeUndoesIt () {
		mission (3);
		play ("tap GamePlayManager.pauseGame");
		Assert.Equal (0, Time.timeScale);
		Assert.True (shown ("pausePanel") && GameConstants.pauseCheck);
		Assert.False (get<AudioListener> ().enabled || find ("player").GetComponent<vp_SimpleCrosshair> ().enabled);
		play ("tap GamePlayManager.resumeGame", "wait 0.3");
		Assert.Equal (1, Time.timeScale);
		Assert.False (shown ("pausePanel"));
		Assert.True (get<AudioListener> ().enabled && find ("player").GetComponent<vp_SimpleCrosshair> ().enabled);
		Assert.True (GameConstants.pauseCheck);
		play ("wait 0.2");
		Assert.False (GameConstants.pauseCheck);
	}

	[Theory]
	[InlineData ("toMainMenu", "MainMenu", 1)]
	[InlineData ("toMainMenuWithAd", "MainMenu", 1)]
	[InlineData ("gotoLevelSelection", "LevelSelection", 1)]
	[InlineData ("restartGameWithAd", "GamePlay", 1)]
	[InlineData ("toVehicleSelection", "CharacterSelection", 0)]
	public void leavingAMissionLoadsTheNamedScene (string button, string scene, float timeScale) {
		mission (3);
		play ("tap GamePlayManager.pauseGame", "tap GamePlayManager." + button, "wait 0.1");
		Assert.Equal (scene, SceneManager.GetActiveScene ().name);
		Assert.Equal (timeScale, Time.timeScale);
	}

	[Fact]
	public void restartAfterACompletionReplaysTheSameMission () {
		mission (3);
		play ("tap GamePlayManager.LevelComplete", "tap GamePlayManager.restartGame", "wait 0.1");
		Assert.Equal (3, GameConstants.activeLevel);
		Assert.True (shown ("mission3"));
		Assert.False (shown ("levelCompletePanel"));
	}

	[Fact]
	public void aWatchedAdmobVideoSkipsTheMission () {
		mission (3);
		play ("wait 1.1", "tap GamePlayManager.showAdmobRewardedVideo", "wait 0.1");
		Assert.Contains ("Admob: rewarded video watched", log.ToString ());
		Assert.Equal ("LevelSelection", SceneManager.GetActiveScene ().name);
		Assert.Equal (4, PlayerPrefs.GetInt (GameConstants.unlockedLevels));
	}

	[Fact]
	public void beforeAnAdmobVideoLoadsUnityAdsSkipTheMission () {
		mission (3);
		play ("tap GamePlayManager.showAdmobRewardedVideo", "wait 0.1");
		Assert.Contains ("Unity Ads: rewardedVideo Finished", log.ToString ());
		Assert.Equal ("LevelSelection", SceneManager.GetActiveScene ().name);
		Assert.Equal (4, PlayerPrefs.GetInt (GameConstants.unlockedLevels));
	}

	[Fact]
	public void aSkippedVideoGivesNoReward () {
		Advertisement.viewerSkips = true;
		mission (3);
		play ("tap GamePlayManager.showAdmobRewardedVideo", "wait 0.1");
		Assert.Equal ("No Reward At the Moment Or No Internet!", text ("rewardText"));
		Assert.Equal ("GamePlay", SceneManager.GetActiveScene ().name);
		Assert.Equal (0, PlayerPrefs.GetInt (GameConstants.unlockedLevels));
	}

	[Fact]
	public void slowMotionAndZoomButtons () {
		mission (3);
		play ("tap GamePlayManager.startSlowMotion", "wait 3.9");
		Assert.Equal (0.25f, Time.timeScale);
		play ("wait 0.2");
		Assert.Equal (1, Time.timeScale);
		play ("tap GamePlayManager.toggleZoomSlider");
		Assert.True (shown ("zoomOut") && !shown ("zoomIn"));
		play ("tap GamePlayManager.toggleZoomSlider");
		Assert.True (shown ("zoomIn") && !shown ("zoomOut"));
	}

	[Fact]
	public void fadesGoToBlackAndBack () {
		mission (3);
		play ("tap GamePlayManager.fadeIn 1.5", "wait 1");
		Image cameraFade = find ("iTween Camera Fade").GetComponent<Image> ();
		Assert.InRange (cameraFade.color.a, 0.6f, 0.7f);
		play ("wait 1.1");
		Assert.Equal (0, cameraFade.color.a);
		play ("tap GamePlayManager.startFadeToBlack 2", "wait 3");
		Assert.True (find ("fader").GetComponent<Image> ().color.a > 0.95f);
		play ("tap GamePlayManager.startFadeToClear 2", "wait 3");
		Assert.False (shown ("fader"));
	}

	[Fact]
	public void theHealthSliderShowsThePlayersHealth () {
		mission (3);
		play ("hurt 35", "tap GamePlayManager.updatePlayerHealth");
		Assert.Equal (65, find ("health").GetComponent<Slider> ().value);
	}

	[Fact]
	public void quittingLogsTheMinutesPlayedInTheirBucket () {
		mission (3);
		Time.time = 200;
		play ("quit");
		Assert.Contains ("MinutesPlayed:GreaterThanThree", log.ToString ());
		Assert.Single (log.ToString ().Split ("MinutesPlayed:"), part => part.StartsWith ("Greater"));
	}
}
