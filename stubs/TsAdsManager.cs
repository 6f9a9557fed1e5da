// Stand-in for the ads manager plug-in (an ad and store-rating service), written from its callers:
// no ad is shown and no store is opened; each call only logs that it was asked.
using UnityEngine;

public static class TsAdsManager
{
	public static void ShowAdmobInterstitial()
	{
		Debug.Log("TsAdsManager: interstitial asked for");
	}

	public static void RateUs()
	{
		Debug.Log("TsAdsManager: rate asked for");
	}
}
