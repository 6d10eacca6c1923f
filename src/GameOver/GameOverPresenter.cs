/*
 * Game over screen logic: a first game over offers a continue with a countdown; watching a
 * rewarded video resumes the game as a continue, while declining, an ad error or the countdown
 * running out goes to Title. A game over during a continued run goes straight to Title.
 */
using HyperCasual;
using Manager;
using GoogleMobileAds.Api;
using UniRx;
using UnityEngine;

namespace GameOver
{
    public class GameOverPresenter : BasePressenter
    {
        [SerializeField]
        private GameOverView view;

        private void Start()
        {
            view.ContinueButtonObservable.Subscribe(_ =>
            {
                view.StopCountDown();
                var adManager = HyperCasual.SettingsObject<HyperCasual.Ads.AdManager>.Instance;
                adManager.ShowRewardBasedVideo(success =>
                {
                    // IsContinue makes PlayerContainer.Init keep the players' heights and makes
                    // _Init skip the continue offer on the next game over.
                    GameManager.Instance.IsContinue = true;
                    GameManager.Instance.GoToGameScene(GameScene.Game);
                },
                error =>
                {
                    GoToTitle();
                });
            }).AddTo(this);

            view.NoContinueButtonObservable.Subscribe(_ =>
            {
                GoToTitle();
            }).AddTo(this);
        }

        protected override void _Init()
        {
            if (GameManager.Instance.IsContinue)
            {
                // A game over after a continue hides this screen and returns to Title.
                gameObject.SetActive(false);
                GoToTitle();
            }
            else
            {
                view.StartCountDown(() =>
                {
                    // The scene check makes the timer do nothing if the player has already left
                    // GameOver.
                    if (GameManager.Instance.GameSceneManager.CurrentScene.Value == GameScene.GameOver)
                    {
                        GoToTitle();
                    }
                });
            }
        }

        private void GoToTitle()
        {
            GameManager.Instance.GoToGameScene(GameScene.Title);
        }
    }
}
