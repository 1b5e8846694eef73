/*
 * Shows a publisher name on a button, then, when online, the Start coroutine downloads an icon
 * image and a market link one after the other. If both arrive, the icon replaces the button
 * sprite, the name text is hidden and ImageLight is shown. ButtonClick opens whichever link was
 * stored last, so a publisher search link is set before any download as a fallback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class ImageDownload : MonoBehaviour
{
	public string Image = string.Empty;					//string containing URL of image downloading
	public string Link = string.Empty;					//string containing URL of market link downloading
	public string publisherName;						//string containing name of the publisher to perform search by that publisher, prefixed with "pub:"
	private Texture2D downloadedImage;					//store downloaded icon 
	private string downloadedLink;						//store download market link 
	public GameObject ImageLight;						//game object that need to be activate when image has been downloaded
	public Image DownloadButtonImage;					//store icon image for changing icon after downloaded
	public GameObject DownloadButton;					//button to hide before downloading the image and show after
	public Text publisherText;							//text containing publisher name before the downloading icon and hide when icon is downloaded

	//Download the image and link at starting the game
	public IEnumerator Start ()
	{
		//Turn off the icon image OR "Turn Off" GameObject
		ImageLight.SetActive (false);

		publisherText.text = publisherName;

		//Download link of market
		downloadedLink = "market://search?q=pub:" + publisherName;
		
		
		//Check the internet connection first
		if (Application.internetReachability != NetworkReachability.NotReachable) {
		
			//load and download the image
			WWW www = new WWW (Image);
			yield return www;
			
			//store the downloaded the image
			downloadedImage = www.texture;
			
			//Get the download market link
			WWW wwwLink = new WWW (Link);
			yield return wwwLink;
			// Only an error-free response replaces the fallback search link.
			if (wwwLink.error == null)
				downloadedLink = wwwLink.text;
			
			//if downloaded image is not empty then change the icon with the downloaded icon and ON the gameobject to show the icon
			if (downloadedImage != null && downloadedLink != null) {
				// The rect spans the whole texture from its origin, for example 0,0 to 512,512 for
				// a 512×512 icon, and the 0.5, 0.5 pivot centres the sprite.
				DownloadButtonImage.sprite = Sprite.Create (downloadedImage, new Rect (0, 0, downloadedImage.width, downloadedImage.height), new Vector2 (0.5f, 0.5f));
				
				//Turn off publisher text
				publisherText.enabled = false;
				//activate the icon image OR "Turn On" GameObject
				ImageLight.SetActive (true);
			}
		}
		  
	}

	//Open the market on Button Click when it is being called from inspector
	public void ButtonClick ()
	{
		
		// Logs the link about to be opened, either the downloaded text or the publisher search
		// fallback.
		Debug.Log (downloadedLink);
		
		//The url that need to open in the market app
		Application.OpenURL (downloadedLink);
	}
}
