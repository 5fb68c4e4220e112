using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : World {

	[Fact]
	public void theLevelSelectionShowsLockedAndUnlockedMissions () {
		PlayerPrefs.SetInt (GameConstants.unlockedLevels, 2);
		play ("load LevelSelection");
		Assert.True (shown ("missionCard1") && shown ("play"));
		Assert.False (shown ("lock") || shown ("unlock") || shown ("missionCard2"));
		Assert.Equal ("Mission 1: take out 7 terrorists", find ("objective").GetComponent<Text> ().text);
		play ("tap LevelSelection.nextLevel", "tap LevelSelection.nextLevel");
		Assert.True (shown ("missionCard3") && shown ("lock") && shown ("unlock"));
		Assert.False (shown ("play") || shown ("missionCard1"));
		play ("tap LevelSelection.prevLevel", "tap LevelSelection.toGamePlay", "wait 0.1");
		Assert.Equal ("GamePlay", SceneManager.GetActiveScene ().name);
		Assert.True (shown ("mission2"));
	}

	[Fact]
	public void theLevelSelectionWrapsPastBothEnds () {
		play ("load LevelSelection", "tap LevelSelection.prevLevel");
		Assert.True (shown ("missionCard8"));
		Assert.Equal (8, get<LevelSelection> ().currentLevel);
		play ("tap LevelSelection.nextLevel");
		Assert.True (shown ("missionCard1"));
		Assert.False (shown ("missionCard8"));
	}

	[Fact]
	public void theStorePanelAndBackButtons () {
		play ("load LevelSelection", "tap LevelSelection.toggleStorePanel true");
		Assert.True (shown ("storePanel"));
		play ("tap LevelSelection.toggleStorePanel false");
		Assert.False (shown ("storePanel"));
		play ("tap LevelSelection.selectLevel 5");
		Assert.Equal (5, GameConstants.activeLevel);
		play ("tap LevelSelection.toMainMenu", "wait 0.1");
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void eachPurchaseGrantsWhatItNames () {
		play ("load LevelSelection", "tap LevelSelection.toggleStorePanel true");
		LevelSelection selection = get<LevelSelection> ();
		selection.onSuccess (new Sdkbox.Product { name = "Unlock levels", id = "tas.cto.unlocklevels" });
		Assert.Equal (60, PlayerPrefs.GetInt (GameConstants.unlockedLevels));
		Assert.Equal (0, PlayerPrefs.GetInt (GameConstants.removeAds));
		Assert.False (shown ("storePanel") || shown ("lock"));
		selection.onSuccess (new Sdkbox.Product { name = "Unlock selection", id = "tas.cto.unlockselection" });
		Assert.Equal (1, PlayerPrefs.GetInt (GameConstants.car1) & PlayerPrefs.GetInt (GameConstants.car2));
		selection.onSuccess (new Sdkbox.Product { name = "Something else", id = "tas.cto.other" });
		Assert.Equal (1, PlayerPrefs.GetInt (GameConstants.removeAds));
	}

	[Fact]
	public void acceptingThePrivacyPolicyKeepsItHiddenNextTime () {
		Assert.True (shown ("privacyPanel"));
		play ("tap PrivacyPolicy.acceptPolicy");
		Assert.False (shown ("privacyPanel"));
		Assert.Equal (1, PlayerPrefs.GetInt (GameConstants.privacy));
		play ("load LevelSelection", "load MainMenu");
		Assert.False (shown ("privacyPanel"));
		play ("tap PrivacyPolicy.visitWebsite");
		Assert.Contains ("OpenURL: https://example.com/privacy", log.ToString ());
	}

	[Fact]
	public void decliningThePrivacyPolicyOnlyHidesIt () {
		play ("tap PrivacyPolicy.declinePolicy");
		Assert.False (shown ("privacyPanel"));
		play ("load MainMenu");
		Assert.True (shown ("privacyPanel"));
		play ("tap PrivacyPolicy.togglePrivacyPanel false");
		Assert.False (shown ("privacyPanel"));
		Assert.True (GameConstants.policyPanelOn);
	}

	[Fact]
	public void crossPromotionShowsIconsAndOpensStorePages () {
		Marketing marketing = get<Marketing> ();
		for (int i = 0; i < 3; i++) {
			Assert.Same (marketing.icons [i], marketing.buttons [i].GetComponent<Image> ().sprite);
		}
		play ("tap Marketing.marketingLink 3", "tap Marketing.marketingLink 4");
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/details?id=" + marketing.links [2], log.ToString ());
		Assert.Contains ("MarketingLink Default", log.ToString ());
	}
}
