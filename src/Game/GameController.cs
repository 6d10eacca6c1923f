/*
 * Game scene controller that wires the player container, game UI and item group together. Start
 * links energy changes to the fuel icons, the game-over flag to a scene change, and score to the
 * score text. Opening re-runs Init on every open except the first, and closing stops item
 * spawning.
 */
using Game.Player;
using Game.UI;
using HyperCasual;
using ItemGroup;
using UniRx;
using UnityEngine;

namespace Game
{
    public class GameController : BaseController
    {
        [SerializeField]
        private PlayerContainer playerContainer;

        [SerializeField]
        private GameUIPresenter uiPresenter;

        [SerializeField]
        private ItemGroupPresenter itemGroupPresenter;

        /// <summary>
        /// The first _Open skips Init; every later open resets players, UI and items before
        /// activating.
        /// </summary>
        private bool isFirst = true;

        public override GameScene SceneName => GameScene.Game;

        public override bool DontClose => true;

        private void Start()
        {
            InitSubscribe();
        }

        protected override void _Open()
        {
            if (!isFirst)
                Init();
            gameObject.SetActive(true);
            isFirst = false;
        }

        protected override void _Close()
        {
            itemGroupPresenter.StopItemGenerate();
        }

        public void Init()
        {
            playerContainer.Init();
            uiPresenter.Init();
            // Creates one fuel icon per unit of the first player's base energy.
            uiPresenter.InitEnergy(playerContainer.BaseEnergy);
            itemGroupPresenter.Init();
        }

        private void InitSubscribe()
        {
            playerContainer.InitEnergyChangeSubscribe(e =>
            {
                // Energy equal to base means a reset or refuel, so every icon lights up; otherwise
                // icons from index e upward turn grey.
                if(e == playerContainer.BaseEnergy)
                {
                    uiPresenter.SetFullEnergy();
                }
                else
                {
                    uiPresenter.SetEnergy(e);
                }
            });

            // Skips the value held at subscribe time, so only later changes to the game-over flag
            // can change the scene.
            playerContainer.IsGameOver.SkipLatestValueOnSubscribe().Subscribe(b =>
            {
                if (b)
                {
                    Manager.GameManager.Instance.GoToGameScene(GameScene.GameOver);
                }
            }).AddTo(this);

            // GameUIPresenter also updates the score text through its own subscription.
            Manager.GameManager.Instance.ScoreManager.Score.Subscribe(s =>
            {
                uiPresenter.SetScoreText(s);
            }).AddTo(this);
        }
    }
}
