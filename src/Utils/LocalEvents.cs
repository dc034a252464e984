using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Events heard by the components that share this one, such as the parts of a gameboard.
    /// </summary>
    public class LocalEvents : MonoBehaviour
    {
        private readonly EventListeners listeners = new EventListeners();

        public void AddListener<T>(EventListener<T> listener) where T : IEvent
        {
            listeners.AddListener(listener);
        }

        public void RemoveListener<T>(EventListener<T> listener) where T : IEvent
        {
            listeners.RemoveListener(listener);
        }

        public void Send<T>(T evt) where T : IEvent
        {
            listeners.Send(evt);
        }
    }
}
