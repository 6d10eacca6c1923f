/*
 * Game HUD presenter: forwards score and energy updates to the score text and fuel icon row, and
 * reacts to scene changes by hiding the score on Title and removing the fuel icons on Title and
 * GameOver. _Init does nothing; fuel icons are built only through InitEnergy.
 */
using Game.Player;
using Manager;
using UniRx;
using UnityEngine;

namespace Game.UI
{
    public class GameUIPresenter : BasePressenter
    {
        [SerializeField]
        private GameUIView view;

        [SerializeField]
        private EnergyGroupView energyGroupView;

        private void Start()
        {
            // Any scene other than Title or GameOver shows the score text.
            GameManager.Instance.GameSceneManager.CurrentScene.Subscribe(gameScene =>
            {
                if (gameScene == GameScene.Title)
                {
                    view.HideScoreText();
                    energyGroupView.AllClearFule();
                }
                else if (gameScene == GameScene.GameOver)
                {
                    energyGroupView.AllClearFule();
                }
                else
                {
                    view.ShowScoreText();
                }
            }).AddTo(this);

            GameManager.Instance.ScoreManager.Score.Subscribe(s =>
            {
                view.SetScoreText(s);
            }).AddTo(this);
        }

        protected override void _Init()
        {

        }

        public void InitEnergy(int energy)
        {
            energyGroupView.SetFuleImage(energy);
        }

        public void SetEnergy(int energy)
        {
            // Only greys icons out; lighting them back up goes through SetFullEnergy.
            energyGroupView.DisabledFuleImage(energy);
        }

        public void SetFullEnergy()
        {
            energyGroupView.EnableFuleImage();
        }

        public void SetScoreText(int score)
        {
            view.SetScoreText(score);
        }
    }
}
