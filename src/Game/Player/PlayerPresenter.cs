/*
 * One player's physics and input: each touch during the Game scene spends one energy for an upward
 * impulse along the player's facing plus a spin, and item triggers raise the boost or refuel flags
 * or add 5 score. PlayerContainer watches those flags and calls AddBoost or ReFule on every
 * player, which clear them again. Scene changes swap the waiting image for the flying object.
 */
using HyperCasual;
using Manager;
using UniRx;
using UnityEngine;

namespace Game.Player
{
    public class PlayerPresenter : BasePressenter
    {
        [SerializeField]
        private Rigidbody2D body;

        [SerializeField]
        private PlayerView view;

        /// <summary>
        /// Angular velocity in degrees per second set on each jump, with its sign taken from the
        /// player's lean.
        /// </summary>
        private const float tolq = 350f;

        [SerializeField]
        private float addPower = 50f;

        [SerializeField]
        private float basePower = 2;

        [SerializeField]
        private int baseJumpEnergy = 20;

        /// <summary>
        /// Starts at 20 whatever baseJumpEnergy is, until _Init copies that value in.
        /// </summary>
        private ReactiveProperty<int> jumpEnergy = new ReactiveProperty<int>(20);
        public ReactiveProperty<int> JumpEnergy => jumpEnergy;

        private ReactiveProperty<bool> isBoost = new ReactiveProperty<bool>(false);
        public ReactiveProperty<bool> IsBoost => isBoost;

        private ReactiveProperty<bool> isReFule = new ReactiveProperty<bool>(false);
        public ReactiveProperty<bool> IsReFule => isReFule;

        public int BaseJumpenergy => baseJumpEnergy;

        private void Start()
        {
            // Only later touches count, and only a touch in the Game scene with energy left, so
            // energy never goes below 0.
            InputManager.Instance.IsTouch.SkipLatestValueOnSubscribe().Subscribe(b =>
            {
                if (GameManager.Instance.GameSceneManager.CurrentScene.Value == GameScene.Game
                   && b && jumpEnergy.Value > 0)
                {
                    AddForce();
                    jumpEnergy.Value--;
                }
            }).AddTo(this);

            // The Game scene shows the flying object; every other scene shows the wait image.
            GameManager.Instance.GameSceneManager.CurrentScene.Subscribe(gameScene =>
            {
                if(gameScene == GameScene.Game)
                {
                    view.DisabledWaitImage();
                    view.EnableRoketMan();
                }
                else
                {
                    view.EnableWaitImage();
                    view.DisabledRoketMan();
                }
            });
        }

        /// <summary>
        /// Undoes DisabledPlayer and gives an opening kick that costs no energy.
        /// </summary>
        protected override void _Init()
        {
            jumpEnergy.Value = baseJumpEnergy;
            body.simulated = true;
            AddForce();
        }

        public void DisabledPlayer()
        {
            body.simulated = false;
            // Velocity is zeroed too, so no leftover speed carries into the next Init.
            body.velocity = Vector2.zero;
        }

        public void AddTorque(float power)
        {
            // Sign of the up vector's x: leaning right or upright gives +power, leaning left gives
            // -power.
            var direction = transform.up.x >= 0 ? 1 : -1;
            body.angularVelocity = power * direction;
        }

        private void AddForce()
        {
            //上向きのベクトルを取得
            var upVector = transform.up;
            var up = new Vector2(upVector.x, upVector.y);

            //上向きのベクトルとワールド空間上で上を向いたベクトルとの角度をラジアンに変換
            var rad = Vector2.Angle(up, Vector2.up) * Mathf.PI / 180;

            //角度から上向きにかける力を求める 1~ｘ
            var power = Mathf.Cos(rad) * basePower + addPower;

            //角度が鋭角 or 落ち始めてんなら力を加える
            if(up.y > 0 || body.velocity.y <= 0)
            {
                // Subtracting the current velocity means, with mass 1, velocity becomes up * power
                // regardless of prior motion; e.g. tilted 60 degrees with defaults, cos is 0.5 and
                // power is 0.5 * 2 + 50 = 51.
                body.AddForce(up * power - body.velocity, ForceMode2D.Impulse);
                AddTorque(tolq);
            }

            // The particle burst and flag reset happen even when the impulse is skipped.
            view.EmitFireParticle();
            isBoost.Value = false;
        }

        public void AddBoost()
        {
            // Straight up with full addPower, not scaled by tilt.
            body.AddForce(Vector3.up * addPower, ForceMode2D.Impulse);
            isBoost.Value = false;
        }

        public void ReFule()
        {
            // Back to full energy, which GameController treats as a refuel and lights every fuel
            // icon.
            jumpEnergy.Value = baseJumpEnergy;
            isReFule.Value = false;
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            // Tags are compared against ItemTag; any other tag is ignored, and ScoreUp adds score
            // directly without a flag.
            if(other.tag == ItemTag.Fule)
            {
                isReFule.Value = true;
            }
            else if (other.tag == ItemTag.Boost)
            {
                isBoost.Value = true;
            }
            else if(other.tag == ItemTag.ScoreUp)
            {
                GameManager.Instance.ScoreManager.AddScore(5);
            }
        }
    }
}
