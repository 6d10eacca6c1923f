/*
 * Polls the primary mouse button every frame into a reactive flag, so other code can subscribe to
 * press and release instead of polling.
 */
using UniRx;
using UnityEngine;

namespace Manager {
    public class InputManager : SingletonMonoBehaviour<InputManager>
    {
        private ReactiveProperty<bool> isTouch = new ReactiveProperty<bool>(false);

        public ReactiveProperty<bool> IsTouch => isTouch;
        public InputManager()
        {
        }
        // Update is called once per frame
        private void Update()
        {
            isTouch.Value = Input.GetMouseButton(0);
        }
    }
}
