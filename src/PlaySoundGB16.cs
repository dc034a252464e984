/*
 * Plays a sound while the object is dragged across a valid swipe area, starting it once when both
 * conditions hold and stopping it whenever either one fails.
 */
using UnityEngine;
using Utils;

public class PlaySoundGB16 : MonoBehaviour
{
    [SerializeField] private Draggable dragObject;
    [SerializeField] private AreaSwipe swipeArea;
    [SerializeField] private AudioAsset audioAsset;

    private bool playingAudio;
    private AudioManager audioManager;

    private void Awake()
    {
        audioManager = Dependencies.Get<AudioManager>();
    }

    private void Update()
    {
        if (dragObject.IsDragging && swipeArea.SwipeValid)
        {
            if (!playingAudio)
            {
                // The flag keeps Play from restarting the clip on every frame; Stop is called on
                // every frame while the two conditions are not both met.
                playingAudio = true;
                audioManager.Play(audioAsset, false);
            }
        }
        else
        {
            playingAudio = false;
            audioManager.Stop(audioAsset.name);
        }
    }
}
