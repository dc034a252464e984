using System;
using System.Collections.Generic;
using UnityEngine;

namespace Utils
{
    /// <summary>
    /// A key of an AnimationController: the skeleton's animation that it plays, and the components
    /// told of its start and end.
    /// </summary>
    [Serializable]
    public class AnimationData
    {
        public string key;
        public string animationName;
        public bool loop;
        public AnimationComponent[] components = new AnimationComponent[0];
    }

    /// <summary>
    /// Plays animations by key. When one ends, its components are told with the game's dispatcher
    /// and an AnimationStopEvent with its key is sent on localEvents.
    /// </summary>
    public class AnimationController : MonoBehaviour, ICommunicant
    {
        [SerializeField] private SkeletonAnimation skeletonAnimation;
        [SerializeField] private LocalEvents localEvents;
        [SerializeField] private List<AnimationData> animations = new List<AnimationData>();

        private IEventDispatcher eventDispatcher;
        private AnimationData playing;

        private void Awake()
        {
            skeletonAnimation.onComplete += AnimationComplete;
        }

        /// <summary>
        /// An unknown key is logged and plays nothing.
        /// </summary>
        public void Play(string key)
        {
            AnimationData data = animations.Find(a => a.key == key);
            if (data == null)
            {
                Debug.Log("[AnimationController] No animation with key " + key + " on " + name);
                return;
            }

            playing = data;
            skeletonAnimation.SetAnimation(data.animationName, data.loop);
            foreach (AnimationComponent component in data.components)
            {
                component.OnStart(this, eventDispatcher);
            }
        }

        private void AnimationComplete(string animationName)
        {
            AnimationData data = playing;
            foreach (AnimationComponent component in data.components)
            {
                component.OnComplete(this, eventDispatcher);
            }

            if (localEvents != null)
            {
                localEvents.Send(new AnimationStopEvent(data.key));
            }
        }

        public void RegisterEventDispatcher(IEventDispatcher eventDispatcher)
        {
            this.eventDispatcher = eventDispatcher;
        }
    }
}
