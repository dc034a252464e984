/*
 * Sends a go-to-main-menu event through the event dispatcher, which must be registered via
 * RegisterEventDispatcher before Exit is called.
 */
using UnityEngine;
using Utils;

namespace Alverix
{
	public class ExitStore : MonoBehaviour, ICommunicant {

		IEventDispatcher eventDispatcher;
		public void Exit()//fairly simple..exit to main menu from store
		{
			eventDispatcher.Invoke(new GoToMainMenuEvent());
		}

		public void RegisterEventDispatcher(IEventDispatcher eventDispatcher)
		{
			this.eventDispatcher = eventDispatcher;
		}

	}
}
