/*
 * A back button that, when not locked, runs a fade and then sends a GoToMainMenuEvent through the
 * dispatcher given to RegisterEventDispatcher. WebViewEvent messages lock and hide it on the key
 * "Open", and unlock and show it on "Closed".
 */
using UnityEngine;
using Utils;
using UnityEngine.UI;

namespace Alverix
{
	public class BackButton : Utils.Button, ICommunicant
    {
		private IEventDispatcher eventDispatcher;
		[SerializeField]
		private Image myImage;
		private Fade fader;
		private bool isLocked = false;
		
		protected override void Awake()
		{
			base.Awake();
			
		}

        private void OnEnable()
        {
            wiggleRoom = 20;
			// The listener is added here and removed in OnDisable, so a disabled button ignores
			// web view events.
			Utils.GlobalEvents.AddListener<WebViewEvent>(DisableButton);
        }

        private void OnDisable()
        {
			Utils.GlobalEvents.RemoveListener<WebViewEvent>(DisableButton);
		}
		
		
		/// <summary>
		/// Only the alpha changes, so the RGB tint is kept. Keys other than "Open" and "Closed"
		/// change nothing.
		/// </summary>
		void DisableButton(WebViewEvent evt){
			if(evt.Key == "Open")
			{	myImage.color = new Color(myImage.color.r, myImage.color.g, myImage.color.b, 0);
				isLocked = true;
			}
			else if(evt.Key == "Closed")
			{
				myImage.color = new Color(myImage.color.r, myImage.color.g, myImage.color.b, 1);
				isLocked = false;
			}
		}

        protected override void OnClick()
        {
            // isLocked stays true after a click, so repeated taps start only one fade. It is
            // cleared only by a "Closed" WebViewEvent.
            if (!isLocked)
			{	isLocked = true;
				fader = new Fade();
				fader.Start(1, 1, true);
				fader.onFadeCompleteEvent += LoadLevelEvent;
			}
        }

		void LoadLevelEvent()
		{
			fader.Start(0, 1, true);
			// Swapping handlers makes the second fade's completion dispose the fader instead of
			// running this method again.
			fader.onFadeCompleteEvent -= LoadLevelEvent;
			fader.onFadeCompleteEvent += DisposeFadeEvent;

			eventDispatcher.Invoke(new GoToMainMenuEvent());
		}

		void DisposeFadeEvent()
		{
			fader.Dispose();
		}

        public void RegisterEventDispatcher(IEventDispatcher eventDispatcher)
        {
			this.eventDispatcher = eventDispatcher;
        }

        public void Dispose()
        {
			Unload();
        }

		public void Unload()
		{
			if (gameObject != null)
			{
				Destroy(gameObject);
			}
		}
	}
}
