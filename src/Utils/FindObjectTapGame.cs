using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Rounds of finding a hidden object by tapping: each round's objects are shown, a tap on its
    /// hidden object shows what was found, and roundDelay seconds later the round's objects are hidden
    /// and the next round begins. After the last round the completion animation plays.
    /// </summary>
    public class FindObjectTapGame : Tap
    {
        [SerializeField] private GameObject[] rounds;
        [SerializeField] private Collider2D[] hiddenObjects;
        [SerializeField] private GameObject[] foundObjects;
        [SerializeField] private float roundDelay;
        [SerializeField] private AnimationController animationController;
        [SerializeField] private string completionKey;

        public int currentRound;

        private void Start()
        {
            ShowRound();
        }

        private void ShowRound()
        {
            rounds[currentRound].SetActive(true);
            tapArea = hiddenObjects[currentRound];
        }

        protected override void OnTap()
        {
            base.OnTap();
            tapArea.enabled = false;
            foundObjects[currentRound].SetActive(true);
            Invoke("EndRound", roundDelay);
        }

        private void EndRound()
        {
            rounds[currentRound].SetActive(false);
            currentRound++;
            if (currentRound < rounds.Length)
            {
                ShowRound();
            }
            else
            {
                animationController.Play(completionKey);
            }
        }
    }
}
