/*
 * Destroys its item once it falls below the game's deadline height, checked every frame.
 */
using Manager;
using UnityEngine;

namespace ItemGroup
{
    public class ItemDestroyer : MonoBehaviour
    {
        private void Update()
        {
            if(transform.position.y < GameManager.Instance.GetDeadline())
            {
                Destroy(gameObject);
                
            }
        }
    }
}
