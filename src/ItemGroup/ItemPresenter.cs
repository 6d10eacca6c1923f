/*
 * On any trigger contact, the item turns off its collider and sprite and plays its particles.
 */
using UniRx;
using UnityEngine;

namespace ItemGroup
{
    public class ItemPresenter : MonoBehaviour
    {
        [SerializeField]
        private ItemView view;

        private void OnTriggerEnter2D(Collider2D other)
        {
            view.DisabledCollider();
            view.DisableImage();
            view.StartParticle();
        }
    }
}
