// Stand-in for the Spine runtime (a renderer, not rebuilt): it draws nothing, keeps the animation it
// is told to play, the skeleton's colour and the attachment shown on each slot, and ends an animation
// that does not loop after animationLength seconds.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Skeleton
    {
        public float r = 1;
        public float g = 1;
        public float b = 1;
        public float a = 1;
        public readonly Dictionary<string, string> Attachments = new Dictionary<string, string>();

        public void SetAttachment(string slotName, string attachmentName)
        {
            Attachments[slotName] = attachmentName;
        }
    }
}

public class SkeletonAnimation : MonoBehaviour
{
    [SerializeField] private float animationLength = 1;
    private float time;
    private bool playing;

    public Spine.Skeleton Skeleton = new Spine.Skeleton();
    public string AnimationName { get; private set; }

    public delegate void OnComplete(string animationName);
    public event OnComplete onComplete;

    public void SetAnimation(string animationName, bool loop)
    {
        AnimationName = animationName;
        time = 0;
        playing = !loop;
    }

    private void Update()
    {
        time += Time.deltaTime;
        if (playing && time >= animationLength)
        {
            playing = false;
            if (onComplete != null)
            {
                onComplete(AnimationName);
            }
        }
    }
}
