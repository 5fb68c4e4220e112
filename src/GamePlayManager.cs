/*
 * Runs one gameplay scene. Start resets the shared static GameConstants flags, and Update watches
 * the kill count each frame to trigger slow motion, a follow-up dialog or level completion. The
 * class also drives the pause, fail, complete, unlock and rate panels. LevelManager activates the
 * level content, and other scene scripts call back into LevelComplete, GameOver and the fade
 * methods. Completion runs nextLevel, which advances GameConstants.activeLevel and the saved
 * unlock count before any scene reload, so the restart and menu handlers work with that
 * already-advanced value. Most panels hide the crosshair and set Time.timeScale to 0; the menu and
 * restart handlers put it back to 1 before loading.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GamePlayManager : MonoBehaviour {

	public GameObject player;
	public GameObject mainCam;
	public GameObject gunViewCam;
	public GameObject mainCanvas;
	public GameObject gunControls;
	public GameObject bombControls;
	public GameObject sniper;
	public GameObject pausePanel;
	public GameObject levelFailPanel;
	public GameObject civilianKilledPanel;
	public GameObject levelCompletePanel;
	public GameObject confirmPanel;
	public GameObject rateUsPanel;
	public GameObject unlockPanel;
	public GameObject unlockPanel2;
	public LevelManager lm;
	public Timer time;
	public bool updateCheck = true;
	public DialogScript dialogScript;
	public int startCount = 1;
	public Text rewardText;
	public Text enemyCountText;
	public GameObject nextBtn;
	public Slider healthSlider;
	public GameObject scope;
	public GameObject zoomInBtn;
	public GameObject zoomOutBtn;
	public GameObject radialProgressBar;
	public GameObject loadingBar;
	public DoneSceneFadeInOut fadeImg;
	public AudioSource BtnSound;
	public AudioSource typeWriterSound;
	public AudioListener listener;
	public CutSceneScript css;
	public GameObject skipBtn;
	public GameObject shootBtn;

	 /// <summary>
	 /// oneTimeCheck guards the single kill-threshold trigger for levels 1 to 7, and twoTimeCheck
	 /// guards the one for level 8. Each fires once per scene even while the count stays at the
	 /// threshold.
	 /// </summary>
	 bool oneTimeCheck;
	 bool twoTimeCheck;
	 /// <summary>
	 /// Becomes true on level complete or on a civilian kill, and from then on the kill counter
	 /// text stops updating.
	 /// </summary>
	 bool adCheck;

	public	 bool zoomSliderCheck;
	public	 bool lastCamCheck;
	/// <summary>
	/// ammoCheck makes Update schedule GameOver only once after GameConstants.isLevelFail turns
	/// true; finalCheck then keeps GameOver itself from running its body twice.
	/// </summary>
	public	 bool ammoCheck;
	public bool finalCheck;

	private RewardedVideo rewardedVideo;

	// Use this for initialization
	void Start () {

		// GameConstants fields are static and outlive scene loads, so every restart or level
		// change clears the previous run's objectives, alert state and counters here.
		GameConstants.isLevelComplete = false;
		GameConstants.isLevelFail = false;
		GameConstants.firstObjectiveCleared = false;
		GameConstants.secondObjectiveCleared = false;
		GameConstants.thirdObjectiveCleared = false;
		GameConstants.isAlert = false;
		GameConstants.enemyDeadCount = 0;
		GameConstants.hitCount = 0;
		GameConstants.lastEnemyCheck = false;

		if (GameConstants.activeLevel == 8) {
			nextBtn.SetActive (false);
		}
		if(GameConstants.activeLevel == 1)
			skipBtn.SetActive(true);

		// The RewardedVideo lookup happens now, but the request waits 1 s of scaled time through
		// Invoke.
		rewardedVideo = FindObjectOfType<RewardedVideo>();
		Invoke ("RequestRewardedVideo", 1f);

		// timeScale also survives scene loads, so a scene entered from a frozen panel would
		// otherwise start at 0.
		Time.timeScale = 1;
		Advertisement.Initialize (GameConstants.UnityAndroidAdID);
		Analytics.LogScreen ("GamePlay:" + GameConstants.activeLevel);
		Analytics.LogLevelStart (GameConstants.activeLevel);
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	public void stopShoot(){
		// Called from Update at objective changes to put the shoot button's handler back into its
		// up state.
		shootBtn.GetComponent<UnityStandardAssets.CrossPlatformInput.ButtonHandler> ().SetUpState ();
	}

	/// <summary>
	/// Skip path for the level 1 intro: the camera fade starts first and startGame swaps in
	/// gameplay 0.8 s later, under the fade.
	/// </summary>
	public void skipStartCS(){
		fadeIn (1.5f);
		GameConstants.startCSCheck = true;
		Invoke ("startGame", 0.8f);
	}

	/// <summary>
	/// Ends the level 1 intro that LevelManager.loadLevel set up: it hides startScene, enables the
	/// player, canvas, dialog and levels[0], and places the player at startingPoints[0].
	/// </summary>
	public void startGame(){
		player.SetActive (true);
		mainCanvas.SetActive (true);
		lm.startScene.SetActive (false);
		dialogScript.gameObject.SetActive (true);
		lm.levels [0].SetActive (true);
	
		player.transform.position = lm.startingPoints [0].gameObject.transform.position;
		player.transform.rotation = lm.startingPoints [0].gameObject.transform.rotation;
	}

	public void updatePlayerHealth(){
		healthSlider.value = player.GetComponent<vp_DamageHandler> ().CurrentHealth;
	}

	/// <summary>
	/// Invoke counts scaled time, so at timeScale 0.25 the 1 s delay lasts about 4 real seconds
	/// before stopSlowMotion restores normal speed.
	/// </summary>
	public void startSlowMotion(){
		Time.timeScale = 0.25f;
		Invoke ("stopSlowMotion", 1f);
	}

	public void stopSlowMotion(){
		Time.timeScale = 1f;
	}

	public void toggleZoomSlider(){

		if (zoomSliderCheck == false) {
			zoomInBtn.SetActive (false);
			zoomOutBtn.SetActive (true);
			zoomSliderCheck = true;

		} else {
			zoomInBtn.SetActive (true);
			zoomOutBtn.SetActive (false);
			zoomSliderCheck = false;
		}
	}

	public void toVehicleSelection(){
		TsAdsManager.ShowAdmobInterstitial ();
		TsAdsManager.InitializeAdmobInterstitial ();
		SceneManager.LoadScene ("CharacterSelection");
	}

	void OnApplicationQuit(){
		logGameTime ();
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Time.time is in scaled seconds since startup, so 210 s gives 3.5 minutes and logs
	/// GreaterThanThree. Only the highest matching bucket is sent, and a value of exactly 0 logs
	/// nothing.
	/// </summary>
	public void logGameTime(){

		float minsPlayed = Time.time / 60f ;
		print ("min: " + minsPlayed);

		if (minsPlayed > 5) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanFive", minsPlayed);
		} else if (minsPlayed > 4) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanFour", minsPlayed);
		} else if (minsPlayed > 3) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanThree", minsPlayed);
		} else if (minsPlayed > 2) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanTwo", minsPlayed);
		} else if (minsPlayed > 1) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanOne", minsPlayed);
		} else if (minsPlayed > 0) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanZero", minsPlayed);
		}
	}

	private void RequestRewardedVideo(){

		rewardedVideo.RequestRewardBasedVideo ();
	}

	public void showAdmobRewardedVideo(){
		rewardedVideo.showAdmobRewardedVideo ();
	}

	void Awake(){
		// Needs an object tagged Music that carries an AudioSource in the scene.
		GameObject.FindGameObjectWithTag ("Music").GetComponent<AudioSource> ().volume = 0.3f;
	}
	
	// Update is called once per frame
	void Update () {

		if (!adCheck) {
			// Shows kills against the per-level target; enemyCount is indexed from 0 while
			// activeLevel starts at 1, so level 3 reads enemyCount[2].
			enemyCountText.text = GameConstants.enemyDeadCount + " / " + GameConstants.enemyCount[GameConstants.activeLevel - 1];
		}

		// GameOver runs 1 s of scaled time later, and ammoCheck stops this block from queueing it
		// again on later frames.
		if (GameConstants.isLevelFail && !ammoCheck) {
			Invoke("GameOver",1f);
			ammoCheck = true;
		}

		// Thresholds must equal the kill count exactly. Levels 1, 3, 4 and 6 complete after a 1 s
		// slow-motion delay, while levels 2, 5 and 7 switch to a follow-up objective with a dialog
		// instead.
		if (GameConstants.activeLevel == 1 && GameConstants.enemyDeadCount == 7 && !oneTimeCheck) {
			startSlowMotion ();
			Invoke ("LevelComplete", 1f);
			oneTimeCheck = true;
		}

		if (GameConstants.activeLevel == 2 && GameConstants.enemyDeadCount == 9 && !oneTimeCheck) {
			startSlowMotion ();
			dialogScript.showDialog ("Now Goto the Bomb and Diffuse It!");
			oneTimeCheck = true;
		}

		if (GameConstants.activeLevel == 3 && GameConstants.enemyDeadCount == 9 && !oneTimeCheck) {
			startSlowMotion ();
			Invoke ("LevelComplete", 1f);
			oneTimeCheck = true;
		}

		if (GameConstants.activeLevel == 4 && GameConstants.enemyDeadCount == 11 && !oneTimeCheck) {
			startSlowMotion ();
			Invoke ("LevelComplete", 1f);
			oneTimeCheck = true;
		}

		if (GameConstants.activeLevel == 5 && GameConstants.enemyDeadCount == 11 && !oneTimeCheck) {
			startSlowMotion ();
			dialogScript.showDialog ("Now Save the Boss!");
			lm.level5Civilian.SetActive (true);
			stopShoot ();
			oneTimeCheck = true;
		}

		if (GameConstants.activeLevel == 6 && GameConstants.enemyDeadCount == 10 && !oneTimeCheck) {
			startSlowMotion ();
			Invoke ("LevelComplete", 1f);
			oneTimeCheck = true;
		}

		if (GameConstants.activeLevel == 7 && GameConstants.enemyDeadCount == 16 && !oneTimeCheck) {
			startSlowMotion ();
			dialogScript.showDialog ("Now Goto the Bomb and Diffuse It!");
			stopShoot ();
			oneTimeCheck = true;
		}

		// Level 8 uses its own flag and enables the bomb at 11 kills, without slow motion.
		if (GameConstants.activeLevel == 8 && GameConstants.enemyDeadCount == 11 && !twoTimeCheck) {
			lm.level8Bomb.SetActive (true);
			dialogScript.showDialog ("Now Goto the Bomb and Diffuse It!");
			stopShoot ();
			twoTimeCheck = true;
		}

	}

	public void ShowRewardedAd()
	{

		BtnSound.Play ();
		// If the rewardedVideo placement is not ready, the player only sees a message and nothing
		// else changes.
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
		else {
			rewardText.text = "No Reward At the Moment";
		}
	}

	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		// A fully watched video skips the level: nextLevel advances and saves progress, then the
		// level selection scene loads.
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			Analytics.LogEvent("RewardedVideo", "UnitySkipLevel", GameConstants.activeLevel);
			//Give free reward to users
			nextLevel ();
			gotoLevelSelection ();
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			rewardText.text = "No Reward At the Moment Or No Internet!";
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			rewardText.text = "No Reward At the Moment Or No Internet!";
			break;
		}
	}

	public void pauseGame(){
		GameConstants.pauseCheck = true;
		listener.enabled = false;
		BtnSound.Play ();
		// A timeScale of 0 also stalls any pending Invoke until resumeGame sets it back to 1.
		Time.timeScale = 0;
		updateCheck = false;
		pausePanel.SetActive (true);
		player.GetComponent<vp_SimpleCrosshair> ().enabled = false;
	}

	public void resumeGame(){
		// testing1 clears pauseCheck, so the flag stays true for 0.4 s of scaled time after
		// resuming; the countdown starts once timeScale returns to 1 below.
		Invoke ("testing1", 0.4f);
		listener.enabled = true;
		BtnSound.Play ();
		Time.timeScale = 1;
		updateCheck = true;
		pausePanel.SetActive (false);
		player.GetComponent<vp_SimpleCrosshair> ().enabled = true;
	}

	public void testing1(){
		GameConstants.pauseCheck = false;
	}

	public void toMainMenuWithAd(){
		BtnSound.Play ();
		TsAdsManager.ShowAdmobInterstitial ();
		TsAdsManager.InitializeAdmobInterstitial ();
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
	}

	public  void restartGameWithAd(){
		BtnSound.Play ();
		Time.timeScale = 1;
		TsAdsManager.ShowAdmobInterstitial ();
		TsAdsManager.InitializeAdmobInterstitial ();
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}

	public void toMainMenu(){

		BtnSound.Play ();
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
	}

	public void restartGame(){
		BtnSound.Play ();
		Time.timeScale = 1;
		// LevelComplete has already run nextLevel, so after a win activeLevel points at the
		// following level. Stepping back replays the same one: finishing level 4 leaves 5, and
		// restart reloads 4.
		if (GameConstants.isLevelComplete) {
			GameConstants.activeLevel--;
		}
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}

	public void nextLevel(){


		// Finishing level 3 or level 6 also sets a vehicle flag in PlayerPrefs and shows the
		// matching unlock panel.
		if (GameConstants.activeLevel == 3) {
			toggleUnlockPanel (true);

			//new car unlock
			PlayerPrefs.SetInt (GameConstants.car1, 1);
			PlayerPrefs.Save ();
		}
		if (GameConstants.activeLevel == 6) {
			toggleUnlockPanel2 (true);

			//new car unlock2
			PlayerPrefs.SetInt (GameConstants.car2, 1);
			PlayerPrefs.Save ();

		}

		// Saved progress only grows. Finishing level 3 with 3 saved moves activeLevel to 4 and
		// saves 4, while replaying level 3 with 6 saved only moves activeLevel to 4. A missing key
		// reads as 0.
		if (GameConstants.activeLevel >= PlayerPrefs.GetInt (GameConstants.unlockedLevels, 0)) {
			GameConstants.activeLevel++;
			int temp = GameConstants.activeLevel ;
			print ("temp: " + temp);
			PlayerPrefs.SetInt (GameConstants.unlockedLevels, temp);
			PlayerPrefs.Save ();
		} else {
			GameConstants.activeLevel++;
		}

	}

	public void gotoLevelSelection(){
		BtnSound.Play ();
		SceneManager.LoadScene ("LevelSelection");
	}

	public void toggleRatePanel(bool val){

		if (val) {
			// Each true call raises the counter until it equals 3; that call shows the panel,
			// unless the player has already rated, and resets the counter to 0. Starting from 0,
			// the fourth call is the one that can show it.
			if (GameConstants.rateUsCount == 3) {

				if (PlayerPrefs.GetInt (GameConstants.rateUs) != 1) {
					rateUsPanel.SetActive (true);
					player.GetComponent<vp_SimpleCrosshair> ().enabled = false;

				}
				GameConstants.rateUsCount = 0;
			} else {
				GameConstants.rateUsCount++;

			}
		} else {
			rateUsPanel.SetActive (false);

		}
	}

	public void toggleConfirmPanel(bool val){
		if (val) {
			levelFailPanel.SetActive (false);
			confirmPanel.SetActive (true);
			updateCheck = false;
			player.GetComponent<vp_SimpleCrosshair> ().enabled = false;
		} else {
			confirmPanel.SetActive (false);
			levelFailPanel.SetActive (true);
		}
	}

	public void toggleUnlockPanel2(bool val){

		if (val) {
			unlockPanel2.SetActive (true);
			player.GetComponent<vp_SimpleCrosshair> ().enabled = false;
		} else {
			unlockPanel2.SetActive (false);
		}

	}

	public void toggleUnlockPanel(bool val){

		if (val) {
			unlockPanel.SetActive (true);
			player.GetComponent<vp_SimpleCrosshair> ().enabled = false;
		} else {
			unlockPanel.SetActive (false);
		}

	}

	public void toggleComplatePanel(bool val){

		if (val) {
			levelCompletePanel.SetActive (true);
			player.GetComponent<vp_SimpleCrosshair> ().enabled = false;
		} else {
			// Closing the panel restores timeScale, which LevelComplete left at 0.
			Time.timeScale = 1;
			levelCompletePanel.SetActive (false);
			player.GetComponent<vp_SimpleCrosshair> ().enabled = true;
		}

	}

	public void GameOver(){
		// Stops the fail panel, analytics and ad from repeating if GameOver is reached from more
		// than one caller.
		if(!finalCheck){
		player.GetComponent<vp_SimpleCrosshair>().enabled = false;
		listener.enabled = false;
		Analytics.LogLevelFail (GameConstants.activeLevel);
		levelFailPanel.SetActive (true);
		Time.timeScale = 0;
		TsAdsManager.ShowUnityAd ();
		time.stop = true;
		player.GetComponent<vp_SimpleCrosshair> ().enabled = false;
		Debug.Log ("Game Over");	
			finalCheck = true;
		}

	}

	/// <summary>
	/// Failure caused by a civilian kill. Unlike GameOver it runs every time it is called, and
	/// setting adCheck freezes the kill counter text.
	/// </summary>
	public void GameOver2(){
		adCheck = true;
		player.GetComponent<vp_SimpleCrosshair>().enabled = false;
		listener.enabled = false;
		Analytics.LogLevelFail (GameConstants.activeLevel);

		civilianKilledPanel.SetActive (true);
		Time.timeScale = 0;
		TsAdsManager.ShowUnityAd ();
		time.stop = true;
		player.GetComponent<vp_SimpleCrosshair> ().enabled = false;
		Debug.Log ("Game Over");	

	}

	public void LevelComplete(){
		TsAdsManager.ShowChartboost ();
		GameConstants.toggleAdCheck = 2;
		listener.enabled = false;
		levelCompletePanel.SetActive (true);
		GameConstants.isLevelComplete = true;
		adCheck = true;
		player.GetComponent<vp_SimpleCrosshair>().enabled = false;
		// Progress is saved through nextLevel before timeScale drops to 0, so the complete panel's
		// buttons already see the advanced level.
		nextLevel ();
		// activeLevel - 1 because nextLevel has just advanced activeLevel past the mission played.
		Analytics.LogLevelComplete (GameConstants.activeLevel-1);
		toggleRatePanel (true);

		Debug.Log ("Level Complete");	
		Time.timeScale = 0;
	}

	public void RateUs(){
		BtnSound.Play ();
		Application.OpenURL(GameConstants.rateUsLink);
		// Storing 1 under rateUs stops toggleRatePanel from showing the panel again.
		PlayerPrefs.SetInt (GameConstants.rateUs, 1);
		PlayerPrefs.Save ();
		toggleRatePanel (false);
	}
	public void startFadeToBlack(float time){
		fadeImg.fadeSpeed = time;
		// toggleFade false is the fade-to-black setting; startFadeToClear sets it true and leaves
		// the object active.
		fadeImg.toggleFade = false;
		fadeImg.gameObject.SetActive (true);
	}

	public void startFadeToClear(float time){
		fadeImg.fadeSpeed = time;
		fadeImg.toggleFade = true;
	}

	/// <summary>
	/// Adds an iTween camera fade that goes opaque over the given time, then fades back to clear
	/// over 1 s after 1 s of scaled time. With a time of 1.5, the fade-out begins before the
	/// fade-in ends.
	/// </summary>
	public void fadeIn(float time){
			iTween.CameraFadeAdd ();
			iTween.CameraFadeTo (iTween.Hash ("amount", 1f, "time", time));
		Invoke ("fadeOut", 1f);
	}

	public void fadeOut(){
		iTween.CameraFadeAdd ();
		iTween.CameraFadeTo(iTween.Hash("amount", 0f,"time", 1.0));
	}
}
