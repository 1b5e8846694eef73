/*
 * Downloads an ad delay as text when the device is online and parses it in the Start coroutine.
 * Update then clamps it and stores it once under the AdsDelay preference key. downloadedDelay
 * doubles as the signal that the download has finished.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class ADSDownload : MonoBehaviour
{
	//store our download link
	private string AdsLink = "https://downloads.example/ads.txt";
	private string downloadedDelay;
	private int adsDelay;
	private WWW wwwLink;
	
	
	//Download the delay for adMob 
	public IEnumerator Start ()
	{
		//clear the playerprefs to cleanup the junk
		if (PlayerPrefs.HasKey ("AdsDelay")) {
			// Clearing the key first leaves it absent when offline, because Update never writes
			// without downloaded text.
			PlayerPrefs.DeleteKey ("AdsDelay");
		}
		
		//Check the internet connection first
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			
			//Get the download market link of AD delay
			wwwLink = new WWW (AdsLink);
			yield return wwwLink;
			downloadedDelay = wwwLink.text;

			try {		
				//convert into integer
				adsDelay = int.Parse (downloadedDelay);
			} catch (System.Exception e) {
				Debug.Log (e);
				//Assigning simple default value
				adsDelay = 150;
			}
		}
	}

	//store our saved values
	private bool onceBln;

	void	Update ()
	{
		
		if (downloadedDelay != null && onceBln != true) {
			
			//Checking the values limitation
			if (adsDelay < 30) {
				adsDelay = 30;
			} else if (adsDelay > 180) {
				adsDelay = 180;
			}
			
			//Assign the value to playerPrefs
			PlayerPrefs.SetInt ("AdsDelay", adsDelay);
			onceBln = true;
			
			Debug.Log (adsDelay);
		}
	}
}
