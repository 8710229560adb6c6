// Stand-in for the AdMob banner plug-in (AndroidAdMobBannerInterstitial): no ad network;
// ShowBanner counts and logs the banner.
using UnityEngine;

public class AndroidAdMobBannerInterstitial : MonoBehaviour
{
    public int shown;

    public void ShowBanner()
    {
        shown++;
        Debug.Log("AdMob banner shown");
    }
}
