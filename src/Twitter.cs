/*
 * Builds a Twitter tweet-intent address whose text joins the game name, a translated phrase and a
 * link, then opens it in a web view.
 */
using UnityEngine;
using UnityEngine.UI;

public class Twitter : MonoBehaviour {
	private const string twitterAdres = "http://twitter.com/intent/tweet";

	[SerializeField]
	private Utils.WebViewComponent webview;

	private string tweetTexts;

	public void ShareToTwitter(){
		// This is called first so that Language and StrLanguage are set before the translation
		// lookup and the lang parameter.
		LanguageLocalisation.SelectLanguageCode ();

		tweetTexts = GlobalAppInfoData.OneLink;
		webview.url = twitterAdres +
			"?text=" + Escape (GlobalAppInfoData.GameName 
				+ " - " + LanguageLocalisation.GetLanguageText ("JTFTranslations") 
				+ " : " + tweetTexts)
			+ "&lang=" + LanguageLocalisation.StrLanguage;
		webview.ShowPage ();
	}

	string Escape(string url)
	{
		// EscapeURL writes spaces as "+", and replacing them with "%20" keeps spaces readable in
		// the tweet text.
		return WWW.EscapeURL(url).Replace("+", "%20");
	}
}
