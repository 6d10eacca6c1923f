/*
 * Follows the main camera each frame, staying 10 units above it and keeping its own x, and passes
 * start and stop calls on to its ItemGenerater.
 */
using Manager;
using UnityEngine;

namespace ItemGroup
{
    public class ItemGroupPresenter : BasePressenter
    {
        [SerializeField]
        private ItemGenerater generater;

        protected override void _Init()
        {
            generater.Init();
        }

        public void StopItemGenerate()
        {
            generater.StopGenerate();
        }

        private void Update()
        {
            var pos = transform.position;
            var camPos = GameManager.Instance.MainCamera.transform.position;
            transform.position = new Vector3(pos.x, camPos.y + 10, 0);
        }
    }
}
