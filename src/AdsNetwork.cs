using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows ads on the network the caller names. A rewarded ad watched to the end raises
/// IncentiveAdReward, which the enabled screen credits. Interstitials stop once "RemoveAds" is
/// "Yes" (Purchaser saves it for lr.removeads); rewarded ads stay, since the player asks for them.
/// </summary>
public class AdsNetwork
{
    public static event Action IncentiveAdReward;

    public static void ShowIncentiveAd(string _network)
    {
        ShowOptions _options = new ShowOptions();
        _options.resultCallback = HandleIncentiveAdResult;
        Advertisement.Show(_network, _options);
    }

    private static void HandleIncentiveAdResult(ShowResult _result)
    {
        if (_result == ShowResult.Finished && IncentiveAdReward != null)
        {
            IncentiveAdReward();
        }
    }

    public static void ShowNonIncentiveAd(string _network)
    {
        if (!PlayerPrefs.GetString("RemoveAds", "No").Equals("Yes"))
        {
            Advertisement.Show(_network, null);
        }
    }
}
