using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Told when an animation of an AnimationController that lists it starts and when it ends.
    /// </summary>
    public class AnimationComponent : MonoBehaviour
    {
        public virtual void OnStart(AnimationController animationController, IEventDispatcher eventDispatcher)
        {
        }

        public virtual void OnComplete(AnimationController animationController, IEventDispatcher eventDispatcher)
        {
        }
    }
}
