/// <summary>
/// Holds game-wide counters, flags, identifiers and store links as mutable static fields, so any
/// script can read or change them without holding a reference. Nothing here resets them, so values
/// such as the level-result and objective flags keep whatever was last written until other code
/// assigns them again.
/// </summary>
public static class GameConstants
{
    #region Constant Variables

    public static int activeLevel = 1;
    public static int parkingCount=0;
    public static int bombCount = 0;
    public static int rateUsCount=0;
    public static int toggleAdCheck = 1;
    public static int hitCount=0;
    public static int privacyCount = 0;

    public static int activeCharacter = 1;
    
    #endregion

    #region Level Data

    /// <summary>
    /// Fifteen values; how an entry is picked (for example from activeLevel, which starts at 1)
    /// depends on the reading code.
    /// </summary>
    public static int[] enemyCount = new int[]
    {
      7, 9, 9, 11, 11, 10, 16, 11, 10, 2, 3,1,4,5,5
    };

    #endregion

    #region Strings

    public static string unlockedLevels = "unlockedLevels";
    public static string rateUs = "rateUs";
    public static string removeAds = "removeAds";
    public static string car1 = "car1";
    public static string car2 = "car2";
    public static string privacy = "privacy";
    public static string startCheck = "startCheck";

    public static string AdmobRewardedVideoID = "ADMOB_ANDROID_REWARDED_VIDEO_ID";
    public static string AdmobIOSRewardedVideoID = "ADMOB_IOS_REWARDED_VIDEO_ID";
    public static string UnityAndroidAdID = "UNITY_ANDROID_GAME_ID";
    public static string UnityIOSAdID = "UNITY_IOS_GAME_ID";

    public static string packageName = "com.example.swat.police";
    public static string marketingPackageName = "com.example.driving.parking";

    public static string moreAppsLink = "https://play.google.com/store/apps/developer?id=Example+Developer";
    /// <summary>
    /// Static initializers run in textual order, so packageName must stay declared above this line;
    /// otherwise it would still be null here and the link would end with an empty id.
    /// </summary>
    public static string rateUsLink = "https://play.google.com/store/apps/details?id=" + packageName;
    public static string marketingLink = "https://play.google.com/store/apps/details?id=" + marketingPackageName;
    
    #endregion

    #region Different Mechanics

    /// <summary>
    /// Per-level state that callers must reset themselves before a new attempt.
    /// </summary>
    public static bool isLevelComplete = false;
    public static bool isLevelFail = false;
    public static int enemyDeadCount = 0;
    public static int bulletCount = 0;
    public static bool isAlert=false;
    public static bool isHeliInAir = false;
    public static bool firstObjectiveCleared = false;
    public static bool secondObjectiveCleared = false;
    public static bool thirdObjectiveCleared = false;
    public static bool pauseCheck=false;
    public static bool lastEnemyCheck = false;
    public static bool policyPanelOn = false;
    public static bool startCSCheck = false;

    #endregion
}
