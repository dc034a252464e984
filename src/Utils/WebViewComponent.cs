using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Shows url in the device's web view; sends WebViewEvent "Open", and "Closed" when the player
    /// closes the view.
    /// </summary>
    public class WebViewComponent : MonoBehaviour
    {
        public string url;

        private WebViewObject webView;

        public void ShowPage()
        {
            if (webView == null)
            {
                webView = gameObject.AddComponent<WebViewObject>();
                webView.onClosed += Closed;
            }
            webView.LoadURL(url);
            GlobalEvents.Send(new WebViewEvent("Open"));
        }

        private void Closed()
        {
            GlobalEvents.Send(new WebViewEvent("Closed"));
        }
    }
}
