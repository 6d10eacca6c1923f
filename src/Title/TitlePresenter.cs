/*
 * Connects the title view to game state. The start button loads the game scene, and each init
 * shows the stored best score.
 */
using HyperCasual.User;
using Manager;
using UniRx;
using UnityEngine;

namespace Title
{
    public class TitlePresenter : BasePressenter
    {
        [SerializeField] private TitleView view;

        private void Start()
        {
            view.StartButtonObservable.Subscribe(_ => { GameManager.Instance.GoToGameScene(GameScene.Game); });
        }

        protected override void _Init()
        {
            view.SetBestScore(UserDataManager.Instance.GetBestScore());
        }
    }
}
