/*
 * Background tile that is stretched to fill the camera view, stacked by backNumber, and moved up
 * two scaled tile heights each time it leaves the screen. Start sizes and places it, and every
 * switch to Title puts it back at its stacked height; _Init turns scrolling on.
 */
using Manager;
using UniRx;
using UnityEngine;

namespace Game.Background
{
    public class BackgroundPresenter : BasePressenter
    {
        [SerializeField]
        private SpriteRenderer sprite;

        [SerializeField]
        private int backNumber;

        [SerializeField]
        private bool dontMove;

        private float width;
        private float height;
        private Vector3 scale;
        private bool isScroll;

        private void Start()
        {
            var worldHeight = GameManager.Instance.GetCameraHeight();
            var worldWidth = GameManager.Instance.GetCameraWidth();

            width = sprite.sprite.bounds.size.x;
            height = sprite.sprite.bounds.size.y;
            // Per-axis scale that stretches the sprite to the camera size; e.g. a 2-unit-high
            // sprite and a 10-unit-high view give scale.y 5.
            scale = new Vector3(worldWidth / width, worldHeight / height);
            transform.localScale = scale;
            Vector3 par = Camera.main.transform.position;
            par.z = 0;
            // Starts backNumber scaled heights above y 0, this tile's slot in the stack.
            par.y = GetFirstY();
            transform.position = par;

            GameManager.Instance.GameSceneManager.CurrentScene.Subscribe(gameScene =>
            {
                if (gameScene == GameScene.Title)
                {
                    InitPosition();
                }
            });
        }

        protected override void _Init()
        {
            // Scrolling stays off until the first Init, so OnBecameInvisible does nothing before
            // play starts.
            isScroll = true;
            transform.position = new Vector3(0, GetFirstY(), 0);
        }

        private float GetFirstY()
        {
            // E.g. height 2, scale.y 5 and backNumber 1 give y 10, one full view above backNumber
            // 0.
            return  height * backNumber * scale.y;
        }

        private void InitPosition()
        {
            transform.position = new Vector3(0, GetFirstY(), 0);
        }

        //画面外に出たら
        private void OnBecameInvisible()
        {
            if (!dontMove && isScroll)
            {
                // Moves up two scaled heights, e.g. 2 * 5 * 2 = 20 units with the numbers above;
                // tiles with dontMove never move.
                transform.position += Vector3.up * (height * scale.y) * 2;
            }
        }
    }
}
