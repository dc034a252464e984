/*
 * A button that points its web view at a configurable address whenever it is enabled, and shows
 * that page on click after the base click handling.
 */
using UnityEngine;
using Utils;

public class CarouselButton : Utils.Button {
	[SerializeField]
	private WebViewComponent webviewComp;
	[SerializeField]
	private string carouselUrl = "http://apps-reseller.example/KidApps/more/common/";

    private void OnEnable()
    {
        webviewComp.url = carouselUrl;
    }

    protected override void OnClick()
    {
        base.OnClick();
		webviewComp.ShowPage();
    }
}
