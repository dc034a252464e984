/*
 * A star rating panel. ChangeStars tints star images to show a rating, and GoToStore does the same
 * and then opens the app's store page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RateMe : MonoBehaviour {
	[SerializeField]
	private List<Image> images = new List<Image>();

	public void GoToStore(int starAmount)
	{
		ChangeStars (starAmount);
		// IsAmazon picks the Amazon app-store link with AmazonAppID. Otherwise a market link with
		// the bundle identifier is used.
		if (GlobalAppInfoData.IsAmazon) 
			Application.OpenURL("amzn://apps/android?asin=" + GlobalAppInfoData.AmazonAppID);
		else
			Application.OpenURL("market://details?id=" + GlobalAppInfoData.BundleIdentifier);
	}

	public void ChangeStars(int starAmount)
	{
		for(int i=0; i < images.Count; i++)
		{
			// For example, starAmount 3 with five images gives three white stars and two gray
			// ones. A value of 0 or less greys every star.
			if (i < starAmount)
				images[i].color = Color.white;
			else
				images[i].color = Color.gray;
		}
	}

}
