/*
 * Plays the game through the example scene, one host frame at a time, and checks each of its jobs:
 * starting, tapping, climbing and wrapping, items, background tiles, the game-over countdown,
 * continue and no-continue, best scores and interstitials. Each test begins with Play.Start, then
 * drives the game with Do commands, Host.Frame and direct writes to the player's body or
 * transform. It reads the outcome back from the managers, UI texts, the screen dump and the log.
 * After moving something by hand, a test runs one Host.Frame so that physics, Update and deferred
 * Destroy calls act on the change before the asserts.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Example;
using Game.Background;
using Game.Player;
using GoogleMobileAds.Api;
using HyperCasual;
using HyperCasual.User;
using ItemGroup;
using Manager;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The game's jobs, played through the example's scene.
    /// </summary>
    public class GameTests : SceneTest
    {
        /// <summary>
        /// Read fresh on every access, so a check made after Host.Frame sees the scene as it now
        /// stands.
        /// </summary>
        private static GameScene Scene => GameManager.Instance.GameSceneManager.CurrentScene.Value;
        private static Rigidbody2D Body => Player.GetComponent<Rigidbody2D>();
        private static Camera Camera => GameManager.Instance.MainCamera;

        /// <summary>
        /// Waits for the switch to GameOver and then runs one more frame, so that behaviours
        /// created during the switch have their Start run before the test reads the screen.
        /// </summary>
        private static void GameOver()
        {
            WaitFor(() => Scene == GameScene.GameOver);
            Host.Frame();
        }

        [Fact]
        public void StartOpensTheScenesAndShowsTheSavedBest()
        {
            // Saves the best under German number formatting and loads it under US formatting, so
            // the test checks that the saved value reads back the same under either culture; the
            // original culture is restored afterwards so that other tests are not affected.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            UserDataManager.Instance.RegisterScore(42, 0);
            // Clear destroys every object and run-time asset but leaves the PlayerPrefs file, so
            // the 42 can only reach the new start through what was saved.
            Host.Clear();
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Play.Start();
            CultureInfo.CurrentCulture = culture;
            // FindObjectsOfType walks objects in the order they were created, so this array is the
            // order in which the three scenes were opened.
            Assert.Equal(new[] { GameScene.Background, GameScene.Game, GameScene.Title },
                Object.FindObjectsOfType<BaseController>().Select(c => c.SceneName));
            Assert.Equal(GameScene.Title, Scene);
            Assert.Equal("42", TextOf("BestScore"));
            Assert.Equal(1, UserDataManager.Instance.GetTotalLoginDays());
        }

        [Fact]
        public void StartButtonLaunchesTheRun()
        {
            Play.Start();
            Do("start");
            Assert.Equal(GameScene.Game, Scene);
            Assert.Contains("fuel: 20 lit", Play.Screen());
            Assert.Equal("0", TextOf("Score"));
            // A positive vertical speed straight after start means the start itself launches the
            // player upwards.
            Assert.True(Body.velocity.y > 0);
        }

        [Fact]
        public void TapPushesSpinsAndUsesFuelUntilThereIsNone()
        {
            Play.Start();
            Do("start", "wait 0.2");
            var before = Body.velocity;
            Do("tap");
            Assert.NotEqual(before, Body.velocity);
            Assert.NotEqual(0, Body.angularVelocity);
            // One tap spends one unit of fuel, from 20 to 19, and the bar shows 19 marks followed
            // by one dot for the spent unit.
            Assert.Contains("fuel: 19 lit ###################.", Play.Screen());

            var presenter = Player.GetComponent<PlayerPresenter>();
            presenter.JumpEnergy.Value = 0;
            before = Body.velocity;
            Do("tap");
            Assert.Equal(0, presenter.JumpEnergy.Value);
            // With no fuel left the tap adds nothing, and only gravity acts during the two frames
            // the tap takes: the change is 9.81 times the gravity scale times 2/60, checked to 3
            // decimals.
            Assert.Equal(before.y - 9.81f * ExampleScene.PlayerGravityScale * 2 / 60, Body.velocity.y, 3);
        }

        [Fact]
        public void ClimbingScoresFollowsWithTheCameraAndWraps()
        {
            Play.Start();
            Do("start", "wait 0.3");
            Assert.True(GameManager.Instance.ScoreManager.Score.Value > 0);
            Assert.True(Camera.transform.position.y > 0);
            Assert.Equal(Player.transform.position.y, Camera.transform.position.y, 3);

            var width = GameManager.Instance.GetWorldWidth();
            Body.velocity = Vector2.zero;
            // Places the player 0.1 past the right edge with no velocity; gravity changes only y,
            // so after one frame x must be exactly -width, the left edge.
            Player.transform.position = new Vector3(width + 0.1f, Player.transform.position.y);
            Host.Frame();
            Assert.Equal(-width, Player.transform.position.x, 3);
        }

        [Fact]
        public void ItemsAppearAboveTakeEffectAndLeave()
        {
            Play.Start();
            Do("start", "wait 0.1");
            Assert.Contains(Object.FindObjectsOfType<ItemPresenter>(), i => i.transform.position.y > Camera.transform.position.y + 5);
            var xs = new List<float>();
            // Moves the player up 10 units a frame for 20 frames and collects the x of every item
            // seen, expecting at least one item on the left of centre.
            for (var i = 0; i < 20; i++)
            {
                Player.transform.position += Vector3.up * 10;
                Host.Frame();
                xs.AddRange(Object.FindObjectsOfType<ItemPresenter>().Select(item => item.transform.position.x));
            }
            Assert.Contains(xs, x => x < 0);
            // Stops spawning and queues every existing item for destruction, so the items picked
            // below are the only ones in play.
            Object.FindObjectOfType<ItemGroupPresenter>().StopItemGenerate();
            Object.FindObjectsOfType<ItemPresenter>().ToList().ForEach(i => Object.Destroy(i.gameObject));

            // Two taps spend fuel first, so that picking item 0 can show the fuel back at 20.
            Do("tap", "tap");
            Pick(0);
            Assert.Contains("fuel: 20 lit", Play.Screen());

            // Waits until the player is falling, so that item 1's upward boost of more than 40
            // stands out against the falling speed.
            WaitFor(() => Body.velocity.y < 0);
            var velocity = Body.velocity.y;
            Pick(1);
            Assert.True(Body.velocity.y > velocity + 40);

            WaitFor(() => Body.velocity.y < 0);
            var score = GameManager.Instance.ScoreManager.Score.Value;
            var item = Pick(2);
            Assert.Equal(score + 6, GameManager.Instance.ScoreManager.Score.Value);
            // After being picked up, item 2 stays in the scene with its sprite and collider off
            // while its particles play.
            Assert.False(item.GetComponent<SpriteRenderer>().enabled);
            Assert.False(item.GetComponent<CircleCollider2D>().enabled);
            Assert.True(item.GetComponent<ParticleSystem>().isPlaying);

            // Moving the item below the deadline makes the game destroy it within the frame; item
            // == null is true because the overloaded equality treats destroyed objects as null.
            item.transform.position = new Vector3(0, GameManager.Instance.GetDeadline() - 1);
            Host.Frame();
            Assert.True(item == null);
        }

        private static GameObject Pick(int index)
        {
            // The copy is awoken at once but gets Start and its trigger check in the next
            // Host.Frame, which is why that frame runs before the copy is returned.
            var item = Object.Instantiate(ExampleScene.Items[index]);
            item.transform.position = Player.transform.position;
            Host.Frame();
            return item;
        }

        [Fact]
        public void BackgroundTilesJumpUpAndReturnOnTitle()
        {
            Play.Start();
            Do("start");
            var tile = Object.FindObjectsOfType<BackgroundPresenter>().First();
            Assert.Equal(0, tile.transform.position.y, 3);
            Body.velocity = Vector2.zero;
            // The player's position is set directly with zero velocity, so the climb to 30 takes
            // effect in the single frame that follows.
            Player.transform.position = new Vector3(0, 30);
            Host.Frame();
            Assert.Equal(20, tile.transform.position.y, 3);
            GameOver();
            Do("nocontinue");
            Assert.Equal(0, tile.transform.position.y, 3);
        }

        [Fact]
        public void GameOverCountsDownToTitle()
        {
            Play.Start();
            Do("start");
            GameOver();
            Assert.Equal("5", TextOf("CountDown"));
            Do("wait 2.5");
            // 2.5 seconds into a countdown from 5 the text shows 2 or 3, and the cover's fill is
            // about half, between 0.4 and 0.6.
            Assert.InRange(int.Parse(TextOf("CountDown")), 2, 3);
            Assert.InRange(GameObject.Find("Cover").GetComponent<UnityEngine.UI.Image>().fillAmount, 0.4f, 0.6f);
            Do("wait 2.4");
            // The countdown has run for about 4.9 seconds here, so the game has not left GameOver
            // yet; 0.2 seconds later, at about 5.1 seconds, it must be on the title.
            Assert.Equal(GameScene.GameOver, Scene);
            Do("wait 0.2");
            Assert.Equal(GameScene.Title, Scene);
            // The countdown text can be gone once the title shows, and a missing text counts as
            // "0".
            Assert.Equal("0", TextOf("CountDown") ?? "0");
        }

        [Fact]
        public void NoContinueGoesToTitleAtOnce()
        {
            Play.Start();
            Do("start");
            GameOver();
            Do("nocontinue");
            Assert.Equal(GameScene.Title, Scene);
            Assert.NotNull(TextOf("BestScore"));
        }

        [Fact]
        public void ContinueGoesOnFromTheSameHeightOnce()
        {
            Play.Start();
            Do("start");
            GameOver();
            var height = Player.transform.position.y;
            var score = GameManager.Instance.ScoreManager.Score.Value;
            Do("continue");
            Assert.Equal(GameScene.Game, Scene);
            Assert.Equal(height, Player.transform.position.y, 3);
            Assert.Equal(score, GameManager.Instance.ScoreManager.Score.Value);
            // After continuing, the run must not end straight away: the game is still in play 0.45
            // seconds later.
            Do("wait 0.45");
            Assert.Equal(GameScene.Game, Scene);

            WaitFor(() => GameObject.Find("BestScore") != null);
            // On the next game over no continue button is offered, so a continue can be used only
            // once per run.
            Assert.Null(GameObject.Find("ContinueButton"));
            Assert.True(int.Parse(TextOf("BestScore")) > score);
        }

        [Fact]
        public void ContinueWithNoAdGoesToTitle()
        {
            Play.Start();
            Do("start");
            GameOver();
            // With no ad available, asking to continue falls back to the title instead of
            // resuming.
            MobileAds.NoFill = true;
            Do("continue");
            Assert.Equal(GameScene.Title, Scene);
        }

        [Fact]
        public void ABestScoreIsRegisteredEncryptedAndShownNextStart()
        {
            Play.Start();
            Do("start");
            GameOver();
            var score = GameManager.Instance.ScoreManager.Score.Value;
            Do("nocontinue");
            Assert.Equal(0, GameManager.Instance.ScoreManager.Score.Value);
            Assert.Equal(score.ToString(), TextOf("BestScore"));
            Assert.Contains($"Tenjin: event PostBestScore = {score}", Log);
            Assert.Contains("Social: first_game", Log);
            // The name BestScore never appears in the saved prefs file, so the best is not stored
            // under that plain key.
            Assert.DoesNotContain("BestScore", SavedPrefs);

            Host.Clear();
            Play.Start();
            Assert.Equal(score.ToString(), TextOf("BestScore"));
            // Registers a best 100 above the last score; the game that follows does not beat it,
            // so the title must keep showing the registered best while the game count reaches 2.
            UserDataManager.Instance.RegisterScore(score + 100, 0);
            Do("start");
            GameOver();
            Do("nocontinue");
            Assert.Equal(2, UserDataManager.Instance.GetTotalGames());
            Assert.Equal((score + 100).ToString(), TextOf("BestScore"));
        }

        [Fact]
        public void InterstitialsShowByChanceAndOnResume()
        {
            Play.Start();
            var shown = 0;
            // A chance of 100 always shows the interstitial and 0 never does, so exactly one show
            // is counted.
            AdManager().ShowInterstitialByPercent(100, () => shown++, error => { });
            AdManager().ShowInterstitialByPercent(0, () => shown++, error => { });
            Assert.Equal(1, shown);

            // Counts the log's "interstitial shown" entries by splitting on them; a pause followed
            // by a resume must add exactly one.
            var before = Log.Split("interstitial shown").Length;
            Do("pause", "resume");
            Assert.Equal(before + 1, Log.Split("interstitial shown").Length);
        }

        private static HyperCasual.Ads.AdManager AdManager() => SettingsObject<HyperCasual.Ads.AdManager>.Instance;
    }
}
