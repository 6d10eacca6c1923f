/*
 * Player visuals: a fire particle system paused at start and burst on each jump, plus a waiting
 * sprite and a flying object that the presenter toggles by scene.
 */
using UnityEngine;

namespace Game.Player
{
    public class PlayerView : MonoBehaviour
    {
        [SerializeField]
        private ParticleSystem particleSystem;

        [SerializeField]
        private SpriteRenderer waitImage;

        [SerializeField]
        private GameObject moveImage;

        private void Start()
        {
            // Paused at start, so no fire shows until the first jump.
            particleSystem.Pause();
        }

        public void PlayFireParticle()
        {
            particleSystem.Play();
        }

        public void StopFireParticle()
        {
            particleSystem.Stop();
        }

        public void EmitFireParticle()
        {
            PlayFireParticle();
            // Play first so the system is running, then emit an instant burst of 500 particles.
            particleSystem.Emit(500);
        }

        public void EnableWaitImage()
        {
            waitImage.enabled = true;
        }
        public void DisabledWaitImage()
        {
            waitImage.enabled = false;
        }

        public void EnableRoketMan()
        {
            moveImage.gameObject.SetActive(true);
        }

        public void DisabledRoketMan()
        {
            moveImage.gameObject.SetActive(false);
        }
    }
}
