// Stand-in for the ad service: there is no ad network here, so no ad is ever shown.
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void showChartBoostInterstitial()
    {
        Debug.Log("AdsManager: no ad is shown");
    }
}
