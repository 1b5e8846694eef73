/*
 * Drives the main menu. Awake loads an interstitial ad and Start hides the loading panel. Play
 * shows the ad, reveals the loading panel, hides DownloadCanvas and loads the game scene. The
 * other buttons open market pages built from packageName and publisherName, or quit.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour
{
	public string packageName;			//paste package name here
	public string publisherName;		//paste publisher name here
	public GameObject DownloadCanvas;	//game object holding downloading pack Panel
	private GameObject panelLoading;	//loading panel
	
	//Initialize and Load Interstitial Ad at the beginning
	public void	Awake ()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
		
	}

	//Assign panelLoading to appropriate panel
	public void	Start ()
	{
		// The path must match the scene hierarchy, because Find returns null for a missing or
		// inactive object and the next line would then throw.
		panelLoading = GameObject.Find ("CanvasMainMenu/PanelLoading");
		panelLoading.SetActive (false);
		
	}

	//Called on Play Button clicked
	public void	ClickPlayButton ()
	{
		//Show Interstitial Add at Play Button Click 
		AdmobAd.Instance().ShowInterstitialAd();
		
		//Turn on Loading when play button clicked
		this.panelLoading.SetActive (true);
		
		DownloadCanvas.SetActive (false);
		Application.LoadLevel ("Scene");
		
	}

	//Called when First Button pressed
	public void	ClickRateButton ()
	{
		Application.OpenURL ("market://details?id=" + packageName);
	}

	//Called when second button pressed
	public void	ClickMoreButton ()
	{
		Application.OpenURL ("market://search?q=pub:" + publisherName);
	}

	//Called when third button pressed
	public void	ClickExitButton ()
	{
		Application.Quit ();
	}
}
