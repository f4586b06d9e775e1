/*
 * Holds global game state as static fields that any script can read or change, plus helpers that
 * store ad settings in PlayerPrefs.
 */
using UnityEngine;

public static class GameConstants
{
    public static bool isAdsEnabled = true;
    public static bool isGameOver;
    public static bool isGamePaused;
    public static bool isMissionFailed;
    public static bool IsLevelCompleted;
		public static bool isCrashed;
		public static bool isShowingObjective;
  
    public static int totalCoins;
    public static int mm ;
    public static int totalCash;
    public static int levelNo;
	
		
		public static int ss = 20;
		public static int totalLevels=10;

    public static bool purchasingWeapon = false;
    public static GameMode CurrentGameMode=GameMode.CareerMode;

    /// <summary>
    /// True only when both the removeads and unlocked keys equal 1; a missing key reads as 0.
    /// </summary>
    public static bool isRestoreButtonDisabled()
    {
        return PlayerPrefs.GetInt("removeads") == 1 && PlayerPrefs.GetInt("unlocked") == 1;
    }

    /// <summary>
    /// Saves the flag so it persists across runs, then turns ads off for the current session.
    /// </summary>
    public static void DisableAds()
    {
        PlayerPrefs.SetInt("removeads", 1);
        PlayerPrefs.Save();
        GameConstants.isAdsEnabled = false;
    }
    /// <summary>
    /// Clears four status flags and the coins; IsLevelCompleted, isShowingObjective and all other
    /// fields keep their values.
    /// </summary>
    public static void Reset()
    {
        GameConstants.isGameOver = false;
        GameConstants.isCrashed = false;
        GameConstants.isGamePaused = false;
        GameConstants.isMissionFailed = false;

        GameConstants.totalCoins = 0;
    }

}
