using UnityEngine;
using UnityEngine.SceneManagement;
using Utils;

namespace Alverix
{
    /// <summary>
    /// The start, placed in the first scene, and the game's dispatcher for as long as it runs: it
    /// registers the services, hands itself to the communicants of each scene that loads, and loads
    /// the scene of each state event, named after the event: GoToMainMenuEvent loads "MainMenu".
    /// </summary>
    public class GameStateManager : MonoBehaviour, IEventDispatcher
    {
        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
            Dependencies.Register(gameObject.AddComponent<AudioManager>());
            Dependencies.Register(new GameboardStatusManager());
            SceneManager.sceneLoaded += SceneLoaded;
        }

        private void Start()
        {
            Invoke(new GoToMainMenuEvent());
        }

        private void SceneLoaded(Scene scene, LoadSceneMode mode)
        {
            foreach (MonoBehaviour behaviour in FindObjectsOfType<MonoBehaviour>(true))
            {
                ICommunicant communicant = behaviour as ICommunicant;
                if (communicant != null)
                {
                    communicant.RegisterEventDispatcher(this);
                }
            }
        }

        public void Invoke(IEvent evt)
        {
            if (evt is IStateEvent)
            {
                string eventName = evt.GetType().Name;
                SceneManager.LoadScene(eventName.Substring(4, eventName.Length - 4 - "Event".Length));
            }
        }
    }
}
