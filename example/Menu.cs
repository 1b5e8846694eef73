/*
 * Runs the menu, promo and ads scripts without the engine: the arguments give the publisher, the
 * package, the icon URL, the link URL, then button names. It creates the objects the scripts look
 * for, calls Awake before Start, drains the coroutines, prints the resulting state and then
 * presses each named button in order.
 */
#:project ../src/Assembly-CSharp.csproj
// Does the engine's part: starts the menu scene, presses the buttons named.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

var menu = new MainMenu { publisherName = args [0], packageName = args [1], DownloadCanvas = new GameObject ("DownloadCanvas") };
// Created before Start, which is expected to find it by this full name and hide it.
var panelLoading = new GameObject ("CanvasMainMenu/PanelLoading");
var promo = new ImageDownload { publisherName = args [0], Image = args [2], Link = args [3], ImageLight = new GameObject ("ImageLight"), DownloadButtonImage = new Image (), publisherText = new Text () };
var ads = new ADSDownload ();

menu.Awake ();
menu.Start ();
Run (promo.Start ());
Run (ads.Start ());
ads.SendMessage ("Update");

Console.WriteLine ("AdsDelay " + PlayerPrefs.GetInt ("AdsDelay"));
Console.WriteLine ("PanelLoading active " + panelLoading.activeSelf);
Console.WriteLine ("ImageLight active " + promo.ImageLight.activeSelf);
Console.WriteLine ("Publisher " + promo.publisherText.text + " showing " + promo.publisherText.enabled);
var sprite = promo.DownloadButtonImage.sprite;
if (sprite != null)
	Console.WriteLine ("Icon " + sprite.rect.width + "x" + sprite.rect.height);

foreach (var button in args [4..])
	if (button == "icon")
		promo.ButtonClick ();
	else
		menu.SendMessage ("Click" + char.ToUpper (button [0]) + button [1..] + "Button");

static void Run (IEnumerator routine)
{
	while (routine.MoveNext ()) {
	}
}
