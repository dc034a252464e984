/*
 * Handles the back/escape key: in the main menu it quits the application, and elsewhere it
 * dispatches GoToMainMenuEvent through the registered dispatcher. A WebViewEvent listener,
 * subscribed only while enabled, locks this handling while a web view is open. The empty GoTo
 * classes carry no data and serve only as event types that listeners select by type.
 */
using UnityEngine;
using Utils;

namespace Alverix
{
    public class GoToGameboardOneEvent : IEvent, IStateEvent { }
    public class GoToGameboardTwoEvent : IEvent, IStateEvent { }
    public class GoToGameboardThreeEvent : IEvent, IStateEvent { }
    public class GoToGameboardFourEvent : IEvent, IStateEvent { }
    public class GoToGameboardFiveEvent : IEvent, IStateEvent { }
    public class GoToGameboardSixEvent : IEvent, IStateEvent { }
    public class GoToGameboardSevenEvent : IEvent, IStateEvent { }
    public class GoToGameboardEightEvent : IEvent, IStateEvent { }
    public class GoToGameboardNineEvent : IEvent, IStateEvent { }
    public class GoToGameboardTenEvent : IEvent, IStateEvent { }
    public class GoToGameboardElevenEvent : IEvent, IStateEvent { }
    public class GoToGameboardTweleEvent : IEvent, IStateEvent { }
    public class GoToGameboardThirthteenEvent : IEvent, IStateEvent { }
    public class GoToGameboardFourthteenEvent : IEvent, IStateEvent { }
    public class GotoGameboardFifthteenEvent : IEvent, IStateEvent { }
    public class GoToGameboardSixteenEvent : IEvent, IStateEvent { }
    public class GoToMainMenuEvent : IEvent, IStateEvent { }
    public class GoToIAPMenuEvent : IEvent, IStateEvent { }
    public class GoToMoreAppsEvent : IEvent , IStateEvent { }
    public class GoToSettingsMenuEvent : IEvent, IStateEvent { }
    
    public class ExitGame : MonoBehaviour, ICommunicant
    {
        /// <summary>
        /// Set only by RegisterEventDispatcher, so it must be registered before escape is released
        /// outside the main menu, because Update calls it directly.
        /// </summary>
        private IEventDispatcher eventDispatcher;

        [SerializeField] private bool inMainMenu;
        private bool isLocked;

        /// <summary>
        /// Subscribing in OnEnable and removing the listener in OnDisable keeps the global event
        /// from calling a disabled or destroyed object.
        /// </summary>
        private void OnEnable()
        {
            GlobalEvents.AddListener<WebViewEvent>(LockExit);
        }

        private void OnDisable()
        {
            GlobalEvents.RemoveListener<WebViewEvent>(LockExit);
        }

        private void LockExit(WebViewEvent evt)
        {
            Debug.Log(evt.Key);
            // Only the exact keys "Open" and "Closed" change the lock; any other key leaves
            // isLocked as it was.
            if (evt.Key == "Open")
            {
                isLocked = true;
            }
            else if (evt.Key == "Closed")
            {
                isLocked = false;
            }
        }
        
        private void Update()
        {
            // GetKeyUp is true only on the frame of release, so holding escape down triggers a
            // single action.
            if (Input.GetKeyUp(KeyCode.Escape) && !isLocked)
            {
                if (inMainMenu == true)
                {
                    Debug.Log("Quit Game");
                    Application.Quit();
                }
                else if (inMainMenu == false)
                {
                    Debug.Log("Exit Gameboard");
                    eventDispatcher.Invoke(new GoToMainMenuEvent());
                }
            }
        }

        public void RegisterEventDispatcher(IEventDispatcher eventDispatcher)
        {
            this.eventDispatcher = eventDispatcher;
        }
    }
}
