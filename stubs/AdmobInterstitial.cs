// Stand-in for the ad service's interstitial object: it shows no ad, it only says what was asked of it.
using System;
using UnityEngine;

public class AdmobInterstitial : MonoBehaviour
{
	public void RequestInterstitial()
	{
		Console.WriteLine("ad requested");
	}

	public void ShowInterstitial()
	{
		Console.WriteLine("ad shown");
	}
}
