/*
 * Checks the menu, promo and ads scripts without the engine: each test serves its input from a
 * temporary file URL, drains the script's coroutine synchronously and asserts on console output,
 * prefs and named objects. Console, prefs, scene names and reachability are static, so tests run
 * one at a time, and each test instance redirects output and restores reachability in its
 * constructor.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// The sprite test expects a 4 by 3 size from this text.
	/// </summary>
	static string png = "\x89PNG\r\n\x1a\n\0\0\0\rIHDR\0\0\0\x04\0\0\0\x03";
	StringWriter output = new ();

	public JobTests ()
	{
		Console.SetOut (output);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
	}

	static string Url (string text)
	{
		string path = Path.GetTempFileName ();
		// Latin1 writes each character below 256 as a single byte, so the escapes above 127 reach
		// the file unchanged; UTF-8 would write two bytes for each of them.
		File.WriteAllText (path, text, System.Text.Encoding.Latin1);
		return "file://" + path;
	}

	static void Run (IEnumerator routine)
	{
		while (routine.MoveNext ()) {
		}
	}

	[Theory]
	[InlineData ("90", 90)]
	[InlineData ("10", 30)]
	[InlineData ("500", 180)]
	[InlineData ("ninety", 150)]
	public void AdsDelayIsKeptInRangeAndStored (string text, int delay)
	{
		var ads = new ADSDownload ();
		// AdsLink is private, so reflection points it at a file holding the delay text.
		typeof (ADSDownload).GetField ("AdsLink", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (ads, Url (text));
		Run (ads.Start ());
		ads.SendMessage ("Update");
		Assert.Equal (delay, PlayerPrefs.GetInt ("AdsDelay"));
		// Update must also print the stored delay as the last line.
		Assert.EndsWith (delay + "\n", output.ToString ());
	}

	static ImageDownload Promo (string icon)
	{
		var promo = new ImageDownload { publisherName = "Sheriff Games", Image = Url (icon), Link = Url ("market://details?id=com.promo"), ImageLight = new GameObject ("ImageLight"), DownloadButtonImage = new Image (), publisherText = new Text () };
		Run (promo.Start ());
		return promo;
	}

	[Fact]
	public void PromoIconIsDownloadedAndSwappedIn ()
	{
		var promo = Promo (png);
		Assert.Equal (new Rect (0, 0, 4, 3), promo.DownloadButtonImage.sprite.rect);
		Assert.False (promo.publisherText.enabled);
		Assert.True (promo.ImageLight.activeSelf);
	}

	[Fact]
	public void IconThatIsNotAnImageKeepsTheNameAndTheLightOff ()
	{
		var promo = Promo ("<html>");
		Assert.Equal ("Sheriff Games", promo.publisherText.text);
		Assert.True (promo.publisherText.enabled);
		Assert.False (promo.ImageLight.activeSelf);
	}

	[Fact]
	public void PromoClickOpensTheDownloadedLink ()
	{
		var promo = Promo (png);
		promo.ButtonClick ();
		Assert.EndsWith ("OpenURL market://details?id=com.promo\n", output.ToString ());
		// A link that fails to download makes the next click open the publisher search instead.
		promo.Link = "file:///missing";
		Run (promo.Start ());
		promo.ButtonClick ();
		Assert.EndsWith (" market://search?q=pub:Sheriff Games\n", output.ToString ());
	}

	[Fact]
	public void OfflineTheOldAdsDelayIsGoneAndThePromoOpensThePublisherSearch ()
	{
		// A delay stored earlier must be deleted when Start runs offline.
		PlayerPrefs.SetInt ("AdsDelay", 60);
		Application.internetReachability = NetworkReachability.NotReachable;
		var ads = new ADSDownload ();
		Run (ads.Start ());
		ads.SendMessage ("Update");
		Assert.False (PlayerPrefs.HasKey ("AdsDelay"));
		Promo (png).ButtonClick ();
		Assert.EndsWith ("OpenURL market://search?q=pub:Sheriff Games\n", output.ToString ());
	}

	static MainMenu Menu ()
	{
		var menu = new MainMenu { packageName = "com.sheriff", publisherName = "Sheriff Games", DownloadCanvas = new GameObject ("DownloadCanvas") };
		// Must exist before Awake and Start, since Start is expected to hide it.
		new GameObject ("CanvasMainMenu/PanelLoading");
		menu.Awake ();
		menu.Start ();
		return menu;
	}

	[Fact]
	public void MenuStartLoadsTheAdAndHidesTheLoadingPanel ()
	{
		Menu ();
		Assert.Equal ("LoadInterstitialAd\n", output.ToString ());
		Assert.False (GameObject.Find ("CanvasMainMenu/PanelLoading").activeSelf);
	}

	[Fact]
	public void PlayShowsTheAdAndTheLoadingPanelAndLoadsTheScene ()
	{
		var menu = Menu ();
		menu.ClickPlayButton ();
		Assert.EndsWith ("ShowInterstitialAd\nLoadLevel Scene\n", output.ToString ());
		Assert.True (GameObject.Find ("CanvasMainMenu/PanelLoading").activeSelf);
		Assert.False (menu.DownloadCanvas.activeSelf);
	}

	[Theory]
	[InlineData ("ClickRateButton", "OpenURL market://details?id=com.sheriff")]
	[InlineData ("ClickMoreButton", "OpenURL market://search?q=pub:Sheriff Games")]
	[InlineData ("ClickExitButton", "Quit")]
	public void MenuButtonsOpenTheMarketOrQuit (string button, string line)
	{
		// SendMessage reaches the click methods by name, nonpublic ones included.
		Menu ().SendMessage (button);
		Assert.EndsWith ("\n" + line + "\n", output.ToString ());
	}
}
