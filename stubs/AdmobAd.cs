// Stand-in for the AdMob ad plug-in: it writes what it is asked to do. No ad network and no ad.
using System;

public class AdmobAd
{
	static AdmobAd instance = new AdmobAd ();

	public static AdmobAd Instance ()
	{
		return instance;
	}

	public void LoadInterstitialAd (bool load)
	{
		Console.WriteLine ("LoadInterstitialAd");
	}

	public void ShowInterstitialAd ()
	{
		Console.WriteLine ("ShowInterstitialAd");
	}
}
