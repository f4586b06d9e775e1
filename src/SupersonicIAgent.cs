/// <summary>
/// Defines the calls for an ad SDK bridge: start, pause and resume, user age and gender, setup,
/// show and availability checks for rewarded video, interstitial and offerwall ads, and a request
/// for offerwall credits.
/// </summary>
public interface SupersonicIAgent 
{
    void start();
    void onResume();
    void onPause();
    void setAge(int age);
    void setGender(string gender);
    void initRewardedVideo(string userId);
    void showRewardedVideo();
    bool isRewardedVideoAvailable();
    void initInterstitial(string userId);
    void showInterstitial();
    bool isInterstitialAdAvailalbe();
    void initOfferwall(string userId);
    void showOfferwall();
    bool isOfferwallAvailable();
    void getOfferwallCredits();
}
