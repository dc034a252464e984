using UnityEngine;
using Utils;

namespace Alverix
{
    /// <summary>
    /// Plays the animation of its key on Awake; setKey switches to another key and plays it.
    /// </summary>
    public class PlayAnimationOnAwake : MonoBehaviour
    {
        [SerializeField] private AnimationController controller;
        [SerializeField] private string key;

        private void Awake()
        {
            controller.Play(key);
        }

        public void setKey(string key)
        {
            this.key = key;
            controller.Play(key);
        }
    }
}
