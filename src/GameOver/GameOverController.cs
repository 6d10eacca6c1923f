/*
 * GameOver scene controller: opening activates its object before the presenter's Init, and closing
 * deactivates it; DontClose is false, unlike the game and background controllers.
 */
using Manager;
using UnityEngine;

namespace GameOver
{
    public class GameOverController : BaseController
    {
        [SerializeField]
        private GameOverPresenter presenter;

        public override GameScene SceneName => GameScene.GameOver;

        public override bool DontClose => false;

        protected override void _Open()
        {
            gameObject.SetActive(true);
            presenter.Init();
        }

        protected override void _Close()
        {
            transform.gameObject.SetActive(false);
        }
    }
}
