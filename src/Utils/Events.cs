using System;
using System.Collections.Generic;

namespace Utils
{
    public interface IEvent { }

    /// <summary>
    /// An event that changes the game's state: the dispatcher loads its scene.
    /// </summary>
    public interface IStateEvent { }

    public interface IEventDispatcher
    {
        void Invoke(IEvent evt);
    }

    /// <summary>
    /// A component that is handed the game's dispatcher when its scene loads.
    /// </summary>
    public interface ICommunicant
    {
        void RegisterEventDispatcher(IEventDispatcher eventDispatcher);
    }

    public delegate void EventListener<T>(T evt) where T : IEvent;

    /// <summary>
    /// The listeners of each event type, behind GlobalEvents and LocalEvents.
    /// </summary>
    public class EventListeners
    {
        private readonly Dictionary<Type, Delegate> listeners = new Dictionary<Type, Delegate>();

        public void AddListener<T>(EventListener<T> listener) where T : IEvent
        {
            Delegate current;
            listeners.TryGetValue(typeof(T), out current);
            listeners[typeof(T)] = Delegate.Combine(current, listener);
        }

        public void RemoveListener<T>(EventListener<T> listener) where T : IEvent
        {
            Delegate current;
            if (listeners.TryGetValue(typeof(T), out current))
            {
                listeners[typeof(T)] = Delegate.Remove(current, listener);
            }
        }

        public void Send<T>(T evt) where T : IEvent
        {
            Delegate current;
            if (listeners.TryGetValue(typeof(T), out current) && current != null)
            {
                ((EventListener<T>)current)(evt);
            }
        }
    }

    /// <summary>
    /// Events heard across the whole game.
    /// </summary>
    public static class GlobalEvents
    {
        private static readonly EventListeners listeners = new EventListeners();

        public static void AddListener<T>(EventListener<T> listener) where T : IEvent
        {
            listeners.AddListener(listener);
        }

        public static void RemoveListener<T>(EventListener<T> listener) where T : IEvent
        {
            listeners.RemoveListener(listener);
        }

        public static void Send<T>(T evt) where T : IEvent
        {
            listeners.Send(evt);
        }
    }

    /// <summary>
    /// Sent when an animation ends, with the key it was played by.
    /// </summary>
    public class AnimationStopEvent : IEvent
    {
        public AnimationStopEvent(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
    }

    /// <summary>
    /// Sent with the key "Open" when a web view opens and "Closed" when it closes.
    /// </summary>
    public class WebViewEvent : IEvent
    {
        public WebViewEvent(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
    }
}
