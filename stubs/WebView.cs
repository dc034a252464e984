// Stand-in for the device's web view plug-in (not rebuilt): it keeps the page it was given to show,
// and the host closes it as the player would.
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    public string Url { get; private set; }
    public bool Visible { get; private set; }

    public delegate void OnClosed();
    public event OnClosed onClosed;

    public void LoadURL(string url)
    {
        Url = url;
        Visible = true;
    }

    public void Close()
    {
        Visible = false;
        if (onClosed != null)
        {
            onClosed();
        }
    }
}
