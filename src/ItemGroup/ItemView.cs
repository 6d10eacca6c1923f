/*
 * Item visuals and hit area: particles are stopped at start, and a collected item hides its
 * sprite, disables its circle collider and plays the particles.
 */
using UnityEngine;

namespace ItemGroup{
    public class ItemView : MonoBehaviour
    {
        [SerializeField]
        private ParticleSystem particleSystem;

        [SerializeField]
        private SpriteRenderer image;

        [SerializeField]
        private CircleCollider2D collider;

        private void Start()
        {
            StopParticle();
        }

        public void StartParticle()
        {
            particleSystem.Play();
        }

        public void StopParticle()
        {
            particleSystem.Stop();
        }

        public void DisableImage()
        {
            image.enabled = false;
        }

        public void DisabledCollider()
        {
            // Disabling the collider stops the same item from triggering again.
            collider.enabled = false;
        }
    }
}
