// Stand-in for the ad plug-ins: shows no ad, prints a line and counts its calls.
using UnityEngine;

public static class AdMediator
{
	public static int calls;

	public static void showInterstitial()
	{
		calls++;
		Debug.Log("AdMediator.showInterstitial: no ad shown");
	}
}

public static class AddsCalling
{
	public static int calls;

	public static void SplasAds()
	{
		calls++;
		Debug.Log("AddsCalling.SplasAds: no ad shown");
	}
}
