/*
 * Runs the level-selection screen. nextLevel and prevLevel step a 1-based currentLevel around a
 * ring of level previews, showing each level's objective text. For each step they show either a
 * select button or a lock with an unlock button, depending on the unlocked-level count saved in
 * PlayerPrefs. toGamePlay hands currentLevel to the gameplay scene through
 * GameConstants.activeLevel. onSuccess applies store purchases by saving unlock flags and closing
 * the store panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{

	public AudioSource btnSound;
	public GameObject loading;
	public GameObject[] levels;
	public GameObject lockImg;
	public Text objTxt;
	public string[] objectives;
	public GameObject selectBtn;
	/// <summary>
	/// 1-based: level N is levels[N-1] and objectives[N-1], so objectives needs at least as many
	/// entries as levels.
	/// </summary>
	public int currentLevel;
	bool tapCheck;
	public GameObject storePanel;
	public GameObject unlockBtn;
	
	void Start ()
	{
		// Set one below the active level because nextLevel increments it straight away, so with
		// activeLevel 3 the screen opens on level 3. Going through nextLevel also plays the button
		// sound at startup.
		currentLevel = GameConstants.activeLevel - 1;
		nextLevel ();
		Time.timeScale = 1;
		Analytics.LogScreen("LevelSelection");
        
		Screen.orientation = ScreenOrientation.Landscape;
	
    }
	public void toggleStorePanel(bool val)
	{

		if (val)
		{
			storePanel.SetActive(true);
		}
		else
		{
			storePanel.SetActive(false);
		}
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void nextLevel ()
	{
		tapCheck = true;
		btnSound.Play ();
		currentLevel++;

		// Wraps past the end: with 5 levels, stepping from 5 gives 6, which resets to 1.
		if (currentLevel > levels.Length) {
			currentLevel = 1;
		}

		objTxt.text = objectives [currentLevel - 1];

		for (int i = 0; i < levels.Length; i++) {
			levels [i].SetActive (false);
		}

		// The saved unlocked count defaults to 1 when the key is missing, so level 1 is selectable
		// on a fresh install.
		if (currentLevel <= PlayerPrefs.GetInt (GameConstants.unlockedLevels, 1))
		{
			lockImg.SetActive (false);
			selectBtn.SetActive(true);
			unlockBtn.SetActive(false);

		}
		else
		{
			lockImg.SetActive (true);
			selectBtn.SetActive(false);
			unlockBtn.SetActive(true);

		}

		// All previews were hidden just above, so only the current level's preview stays visible.
		levels [currentLevel - 1].SetActive (true);

	}

	public void prevLevel ()
	{
		tapCheck = true;
		btnSound.Play ();
		currentLevel--;

		// Wraps below the start: stepping back from 1 gives 0, which jumps to the last level.
		if (currentLevel == 0) {
			currentLevel = levels.Length;
		}
		objTxt.text = objectives [currentLevel - 1];
		for (int i = 0; i < levels.Length; i++) {
			levels [i].SetActive (false);
		}
		if (currentLevel <= PlayerPrefs.GetInt (GameConstants.unlockedLevels, 1))
		{
			lockImg.SetActive (false);
			selectBtn.SetActive(true);
			unlockBtn.SetActive(false);

		}
		else
		{
			lockImg.SetActive (true);
			selectBtn.SetActive(false);
			unlockBtn.SetActive(true);

		}
		levels [currentLevel - 1].SetActive (true);
	}




	public void toGamePlay ()
	{
		// Stored before the scene load so the gameplay scene reads the chosen level, and this
		// screen's Start reopens on it later.
		GameConstants.activeLevel = currentLevel;
		btnSound.Play ();
		loading.SetActive (true);
		Application.LoadLevel ("GamePlay");
	}

	public void toCharacterSelection ()
	{
		btnSound.Play ();
		Application.LoadLevel ("CharacterSelection");
	}

	public void toVehicleSelection ()
	{
		btnSound.Play ();
		Application.LoadLevel ("VehicleSelection");
	}
	
	public void toMainMenu ()
	{
		btnSound.Play ();
		Application.LoadLevel ("MainMenu");
	}

	public void selectLevel (int num)
	{
		btnSound.Play ();
		// Changes the active level directly, without moving currentLevel or the shown preview.
		GameConstants.activeLevel = num;

		tapCheck = true;

	}
	#region IAP methods
	/// <summary>
	/// Chooses by product id. Each recognized case saves its flags with PlayerPrefs.Save before
	/// touching the UI, and the level-unlocking cases set the saved unlocked count to 60.
	/// </summary>
	public void onSuccess(Sdkbox.Product product)
	{
		
		Debug.Log("onSuccess: "+product.name);

		switch (product.id)
		{
		
		case "android.test.purchased":                                      // testing purchase
			
			
			PlayerPrefs.SetInt(GameConstants.removeAds,1);
			PlayerPrefs.SetInt(GameConstants.car1,1);
			PlayerPrefs.SetInt(GameConstants.car2,1);
			PlayerPrefs.SetInt(GameConstants.unlockedLevels,60);
			PlayerPrefs.Save();
			
			toggleStorePanel(false);
			lockImg.SetActive(false);
			TsAdsManager.HideAdmob();
			Analytics.LogEvent ("InAppPurchase", "testPurchased", 1);
			break;
		case "tas.cto.removeads":
			
			
			PlayerPrefs.SetInt(GameConstants.removeAds,1);
			PlayerPrefs.Save();
			TsAdsManager.HideAdmob();
			toggleStorePanel(false);
			lockImg.SetActive(false);
			Analytics.LogEvent ("InAppPurchase", "removeAds", 1);
			break;
		case "tas.cto.unlockselection":
			PlayerPrefs.SetInt(GameConstants.car1,1);
			PlayerPrefs.SetInt(GameConstants.car2,1);
			PlayerPrefs.Save();
			toggleStorePanel(false);
			Analytics.LogEvent ("InAppPurchase", "UnlockSelection", 1);
			break;
		case "tas.cto.unlocklevels":
			
			PlayerPrefs.SetInt(GameConstants.unlockedLevels,60);
			PlayerPrefs.Save();
			toggleStorePanel(false);
			lockImg.SetActive(false);
			Analytics.LogEvent ("InAppPurchase", "unlockLevels", 1);
			break;
		case "tas.cto.unlockall":
			
			
			PlayerPrefs.SetInt(GameConstants.removeAds,1);
			PlayerPrefs.SetInt(GameConstants.car1,1);
			PlayerPrefs.SetInt(GameConstants.car2,1);
			PlayerPrefs.SetInt(GameConstants.unlockedLevels,60);
			PlayerPrefs.Save();
			TsAdsManager.HideAdmob();
			toggleStorePanel(false);
			lockImg.SetActive(false);
			Analytics.LogEvent ("InAppPurchase", "unlockAll", 1);
			break;
		// Any unrecognized product id still grants ad removal.
		default:
			PlayerPrefs.SetInt(GameConstants.removeAds,1);
			PlayerPrefs.Save();
			Debug.Log("default removeAds");
			break;

	
		}

	}
	#endregion
}
