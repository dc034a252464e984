using UnityEngine;
using Utils;

namespace Alverix
{
    /// <summary>
    /// On a gameboard's completion animation: when it ends, the gameboard is recorded as completed
    /// and the game returns to the main menu.
    /// </summary>
    public class CompleteGameboard : AnimationComponent
    {
        public override void OnComplete(AnimationController animationController, IEventDispatcher eventDispatcher)
        {
            Dependencies.Get<GameboardStatusManager>().SetCompleted(GameboardStatus.currentGameboard);
            PlayerPrefs.SetInt("lvlCompleted", 1);
            eventDispatcher.Invoke(new GoToMainMenuEvent());
        }
    }
}
