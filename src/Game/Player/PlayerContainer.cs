/*
 * Coordinates the players: sets their start or continue positions, passes a boost or refuel picked
 * up by any player on to all of them, and each frame adds score, wraps players across the screen
 * edges, raises the camera and checks for game over. Only the first player's height drives score,
 * camera and game over. isGameOver is the signal other classes watch; setting it true disables
 * every player, and Init clears it.
 */
using System.Linq;
using System.Collections.Generic;
using Manager;
using UniRx;
using UnityEngine;
using DG.Tweening;

namespace Game.Player
{
    public class PlayerContainer : MonoBehaviour
    {
        [SerializeField]
        private List<PlayerPresenter> playerList;

        private ReactiveProperty<bool> isGameOver = new ReactiveProperty<bool>(false);
        public ReactiveProperty<bool> IsGameOver => isGameOver;

        /// <summary>
        /// Number of start columns; players alternate between x 0 and outsideFirstPositionX.
        /// </summary>
        private const int playerNum = 2;

        /// <summary>
        /// While true, falling below the deadline does not end the game; set for half a second
        /// after a continue.
        /// </summary>
        private bool isProtect;

        private float worldWidth;
        /// <summary>
        /// Read from GetWorldWidth in Start; used both as the second start column and as the wrap
        /// boundary.
        /// </summary>
        private float outsideFirstPositionX;

        /// <summary>
        /// Highest y the first player has reached since the last reset; score and camera move only
        /// when it is exceeded.
        /// </summary>
        private float previousY;

        private Vector3 offSet = new Vector3(0, 0, -10);

        /// <summary>
        /// First() throws if playerList is empty.
        /// </summary>
        public int BaseEnergy => playerList.First().BaseJumpenergy;

        private void Start()
        {
            outsideFirstPositionX = GameManager.Instance.GetWorldWidth();
            // Back on Title, players return to their start columns and stop simulating.
            GameManager.Instance.GameSceneManager.CurrentScene.Subscribe(gameScene =>
            {
                if (gameScene == GameScene.Title)
                {
                    SetFirstPosition();
                    DisabledPlayer();
                }
            });

            // Game over freezes every player's body.
            isGameOver.Subscribe(b =>
            {
                if (b)
                {
                    DisabledPlayer();
                }
            });

            // A pickup by any single player is applied to all players; AddBoost and ReFule reset
            // the flag to false, so the next pickup notifies again.
            foreach(var player in playerList)
            {
                player.IsBoost.Subscribe(b =>
                {
                    if (b)
                    {
                        BoostPlayer();
                    }
                }).AddTo(this);

                player.IsReFule.Subscribe(b =>
                {
                    if (b)
                    {
                        RefulePlayer();
                    }
                }).AddTo(this);
            }
        }

        public void Init()
        {
            // Fresh game: start columns at y -3 and camera at the origin. Continue: keep heights,
            // reset x, and ignore the deadline for 0.5 s so a player still below it is not lost at
            // once.
            if(!GameManager.Instance.IsContinue)
            {
                SetFirstPosition();
                isProtect = false;
            }
            else
            {
                SetContinuePosition();
                isProtect = true;

                DOVirtual.DelayedCall(0.5f, () =>
                {
                    isProtect = false;
                });
            }

            // Each player's Init refills energy, turns physics back on and gives an opening kick.
            foreach (var player in playerList)
            {
                player.Init();
            }

            // Cleared last; as a ReactiveProperty it notifies only when the value actually changes
            // from true.
            isGameOver.Value = false;
        }

        private void SetFirstPosition()
        {
            previousY = 0;
            // Index i % 2 alternates the columns: player 0 at x 0, player 1 at the right edge,
            // player 2 at x 0 again.
            float[] xPosition = new float[]{ 0, outsideFirstPositionX};
            for (int i = 0; i < playerList.Count; i++)
            {
                playerList[i].transform.position = new Vector3(xPosition[i % playerNum], -3, 0);
                playerList[i].transform.rotation = Quaternion.Euler(Vector3.zero);
            }

            // With previousY reset to 0 and players at -3, score and camera stay still until the
            // first player climbs above y 0.
            GameManager.Instance.FocusCamera(0, 0);
        }

        private void SetContinuePosition()
        {
            // Unlike SetFirstPosition, keeps each y and previousY, so the run resumes at the
            // height where it ended.
            float[] xPosition = new float[] { 0, outsideFirstPositionX };
            for (int i = 0; i < playerList.Count; i++)
            {
                playerList[i].transform.position = new Vector3(xPosition[i % playerNum], playerList[i].transform.position.y, 0);
                playerList[i].transform.rotation = Quaternion.Euler(Vector3.zero);
            }
        }

        private void BoostPlayer()
        {
            foreach(var player in playerList)
            {
                player.AddBoost();
            }
        }

        private void RefulePlayer()
        {
            foreach(var player in playerList)
            {
                player.ReFule();
            }
        }

        public void DisabledPlayer()
        {
            foreach(var player in playerList)
            {
                player.DisabledPlayer();
            }
        }

        public void InitEnergyChangeSubscribe(System.Action<int> callback)
        {
            foreach(var player in playerList)
            {
                player.JumpEnergy.Subscribe(e =>
                {
                    callback?.Invoke(e);
                }).AddTo(this);
            }
        }

        private void UpdatePlayerPosition()
        {
            foreach (var player in playerList)
            {
                var x = player.transform.position.x;
                var y = player.transform.position.y;
                // Wraps across the edge keeping y: e.g. with a boundary of 3, x 3.1 jumps to -3
                // and x -3.1 jumps to 3.
                if (x > outsideFirstPositionX)
                {
                    player.transform.position = new Vector3(-outsideFirstPositionX, y, 0);
                }
                else if (-outsideFirstPositionX > x)
                {
                    player.transform.position = new Vector3(outsideFirstPositionX, y, 0);
                }
            }
        }

        private void UpdateGameOver()
        {
            // Only the first player's height decides game over.
            var y = playerList.First().transform.position.y;
            if(y < GameManager.Instance.GetDeadline() && !isProtect)
            {
                isGameOver.Value = true;
            }
        }

        private bool IsPlayerUp()
        {
            var player = playerList.First();
            var firstY = player.transform.position.y;
            // Strictly greater, so staying level or falling never counts as climbing.
            return previousY < firstY;
        }

        private void UpdateCameraPisition()
        {
            if (IsPlayerUp())
            {
                var player = playerList.First();
                GameManager.Instance.FocusCamera(player.gameObject, offSet);
                previousY = player.transform.position.y;
            }
        }

        private void UpdateScore()
        {
            if (IsPlayerUp())
            {
                // One point for every frame in which the first player is above its best height so
                // far.
                GameManager.Instance.ScoreManager.AddScore();
            }
        }

        /// <summary>
        /// Order matters: UpdateScore must compare against previousY before UpdateCameraPisition
        /// raises it, otherwise IsPlayerUp would already be false and no score would be added.
        /// </summary>
        private void Update()
        {
            UpdateScore();
            UpdatePlayerPosition();
            UpdateCameraPisition();
            UpdateGameOver();
        }
    }
}
