/*
 * A menu button for one gameboard. When unlocked, a click fades out, spawns a loading screen,
 * stores the gameboard number under the PlayerPrefs key "selectedLvl" and sends that board's
 * event. When locked, it sends GoToIAPMenuEvent instead. The lock comes from the serialized field
 * or from SetLock. RegisterEventDispatcher must supply the dispatcher before any click.
 */
using UnityEngine;
using Utils;

namespace Alverix
{
    public class MainMenuButton : Utils.Button, ICommunicant
    {
		/// <summary>
		/// This is static, so it is shared by every MainMenuButton. While one button's fade runs,
		/// unlocked buttons ignore clicks, until LoadLevelEvent clears it after the first fade.
		/// </summary>
		private static bool isFading = false;

        [SerializeField]
        private int gameboard;
		[SerializeField]
		private bool locked;
        private IEventDispatcher eventDispatcher;
        private Fade fader;

        protected override void Awake()
        {
            base.Awake();
        }

		private void Start()
		{
			//if the gameboard is locked, then it will have playparentallock, otherwise it won't.
			if (!locked)
				parentalLock = null;
		}

		protected override void OnClick()
		{
			Debug.Log (locked);
			// A locked button still goes to the shop during a fade, because only the unlocked
			// branch checks isFading.
			if (!locked && !isFading) //if the gameboard isn't locked 
			{	isFading = true;
				GoToGameboard();
			} else if (locked) //if the gameboard is locked go to shop
			{
				eventDispatcher.Invoke(new GoToIAPMenuEvent());
			}
		}

        public void GoToGameboard(){
			fader = new Fade();
			fader.Start(1, 1, true);
			fader.onFadeCompleteEvent += LoadLevelEvent;
		}

		void LoadLevelEvent()
		{
			fader.Start(0, 1, true);
			fader.onFadeCompleteEvent -= LoadLevelEvent;
			// Swapping handlers makes the second fade's completion dispose the fader rather than
			// reload the level.
			fader.onFadeCompleteEvent += DisposeFadeEvent;

			// The loading screen prefab is loaded by name from Resources and parented to this
			// button's grandparent, so the button needs two ancestors.
			var image = Instantiate(Resources.Load("EvteTor Loading Screen", typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
			image.transform.parent = transform.parent.parent;
			isFading = false;


			PlayerPrefs.SetInt("selectedLvl", gameboard);
			SendGameboardEventByID(gameboard);
		}

		void DisposeFadeEvent()
		{
			fader.Dispose();
		}

        public void RegisterEventDispatcher(IEventDispatcher eventDispatcher)
        {
            this.eventDispatcher = eventDispatcher;
        }

		//set if the gameboard is locked or not
		public void SetLock(bool isLocked){
			locked = isLocked;
		}


        private void SendGameboardEventByID(int id)
        {
			// currentGameboard is set before dispatch, so handlers of the event can read it.
			GameboardStatus.currentGameboard = id;

            // Ids 1 to 16 each send their own event. Any other id, such as 0 or 17, logs a message
            // and falls back to gameboard one, while currentGameboard and "selectedLvl" keep the
            // original id.
            switch (id)
            {
				case 1:
					eventDispatcher.Invoke(new GoToGameboardOneEvent());
					break;
				case 2:
					eventDispatcher.Invoke(new GoToGameboardTwoEvent());
					break;
				case 3:
					eventDispatcher.Invoke(new GoToGameboardThreeEvent());
					break;
				case 4:
					eventDispatcher.Invoke(new GoToGameboardFourEvent());
					break;
				case 5:
					eventDispatcher.Invoke(new GoToGameboardFiveEvent());
					break;
				case 6:
					eventDispatcher.Invoke(new GoToGameboardSixEvent());
					break;
				case 7:
					eventDispatcher.Invoke(new GoToGameboardSevenEvent());
					break;
				case 8:
					eventDispatcher.Invoke(new GoToGameboardEightEvent());
					break;
				case 9:
					eventDispatcher.Invoke(new GoToGameboardNineEvent());
					break;
				case 10:
					eventDispatcher.Invoke(new GoToGameboardTenEvent());
					break;
				case 11:
					eventDispatcher.Invoke(new GoToGameboardElevenEvent());
					break;
				case 12:
					eventDispatcher.Invoke(new GoToGameboardTweleEvent());
					break;
				case 13:
					eventDispatcher.Invoke(new GoToGameboardThirthteenEvent());
					break;
				case 14:
					eventDispatcher.Invoke(new GoToGameboardFourthteenEvent());
					break;
				case 15:
					eventDispatcher.Invoke(new GotoGameboardFifthteenEvent());
					break;
				case 16:
					eventDispatcher.Invoke(new GoToGameboardSixteenEvent());
					break;
				default:
					Debug.Log("Gameboard with id: " + id + " does not exist.");
					eventDispatcher.Invoke(new GoToGameboardOneEvent());
					break;
            }
        }
    }
}
