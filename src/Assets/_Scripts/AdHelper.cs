/*
 * Holds ad settings as static state: placement name strings, unit IDs chosen by screen aspect, and
 * flags and second counters for cached and cold-start interstitials. RegisterEventHandlers resets
 * the waterfall and showing flags through ReInitAdHelper. AdmobInterstitialAvailable reports
 * false, and AdmobShowInterstitial returns early for buyers or when too little time has passed
 * since the last ad.
 */
using UnityEngine;

public class AdHelper {
	public static bool AllowAdmobWaterfall = false;
	
	public static bool ShowingChartboostAd = false;
	public static bool AdmobColdStartAdShown = false;
	public static float AdmobColdStartAdShownWaitSecs = 5.0f;
	
	private static bool AdmobCacheAd = false;
	private static float AdmobCacheCounterSecs = 0.0f;
	private static float AdmobCacheWaitTimeoutSecs = 10.0f;
	public static bool AdmobColdStartShown = false;
	private static bool AdmobShowColdStartPopup = false;
	private static float AdmobColdStartCounterSecs = 0.0f;
	private static float AdmobColdStartWaitSecs = 10.0f;
	
	// android id's
    private static string _androidAdmobInterstitialAdUnitID = "YOUR_ANDROID_ADMOB_INTERSTITIAL_AD_UNIT_ID";  									
	
	
	// ios id's
    public static string AdmobiOSPlacementID
    {
        // Gives the iPad unit ID when GlobalSettings reports an iPad aspect, otherwise the iPhone
        // one; it is evaluated on each read.
        get {
            if(GlobalSettings.IsIpadAspect()) {
                 return "YOUR_IOS_IPAD_ADMOB_INTERSTITIAL_AD_UNIT_ID";
            }
            return "YOUR_IOS_IPHONE_ADMOB_INTERSTITIAL_AD_UNIT_ID";
        }
    }
    
    public static string AdmobiOSBannerID
    {
        get {
            if(GlobalSettings.IsIpadAspect()) {
                 return "YOUR_IOS_IPAD_ADMOB_BANNER_AD_UNIT_ID";
            }
            return "YOUR_IOS_IPHONE_ADMOB_BANNER_AD_UNIT_ID";
        }
    }
					
	
	// placement IDs
	public static string UpsightMainMenuPlacementID = "menu1admob";
	public static string UpsightLevelSelectPlacementID = "menu2admob";
	public static string UpsightInGamePlacementID = "ingameadmob";
	
	/// <summary>
	/// Placement names per screen, in order: main menu, level select, in game.
	/// </summary>
	public static string ChartboostMainMenuPlacementID = "MenuAWithAdmob";	
	public static string ChartboostLevelSelectPlacementID = "MenuBWithAdmob";	
	public static string ChartboostInGamePlacementID = "IngameWithAdmob";	
	
	/// <summary>
	/// Clears both flags on every RegisterEventHandlers call, so repeated registration starts from
	/// the same state.
	/// </summary>
	private static void ReInitAdHelper() {
		AllowAdmobWaterfall = false;
		ShowingChartboostAd = false;
	}

    public static void RegisterEventHandlers() {		
		ReInitAdHelper();
	}
	
	public static void DeregisterEventHandlers() {
	}

    public static void AdmobiOSAttemptCache() {
	}
	
	public static void AdmobShowColdStartAd() {
	}
	
	public static void AdmobColdStartCheck() {
	}
	
	/// <summary>
	/// Returns false unconditionally, so callers see no interstitial as ready.
	/// </summary>
	public static bool AdmobInterstitialAvailable() {
	    return false;
	}
	
	public static void AdmobCacheInterstitial(bool forceCache = false) {
	}
	
	/// <summary>
	/// placementID defaults to empty; a past purchase returns silently, while a too-recent ad logs
	/// a message before returning.
	/// </summary>
	public static void AdmobShowInterstitial(string placementID = "") {
		if(GlobalSettings.HasPurchasedPreviously()) {
			return;
		}
		if(!GlobalSettings.EnoughTimePassedSinceLastAd()) {
			Debug.Log("TOO SOON SINCE LAST ADMOB AD!");
			return;
		}
	}
}
