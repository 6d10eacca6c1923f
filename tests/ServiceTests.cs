/*
 * Checks the services other code calls: login-day and score bookkeeping in UserDataManager,
 * argument checks in AnalyticsManager, one-time achievement reports, Tenjin instances per key,
 * AdManager startup, the two example tween scenes and an unimplemented controller call. Results
 * are read from the captured console log, the saved prefs file, or object transforms after a set
 * number of Host frames.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Example;
using HyperCasual;
using HyperCasual.Ads;
using HyperCasual.Analytics;
using HyperCasual.User;
using Manager;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The calls other code makes, and the rules they rest on.
    /// </summary>
    public class ServiceTests : SceneTest
    {
        private static UserDataManager Users => UserDataManager.Instance;

        /// <summary>
        /// The stored record holds 5 total days and a streak of 3. A last login 0 days ago is not a
        /// new day and changes nothing. One day ago adds one to both counts. Three days ago adds
        /// one to the total and restarts the streak at 1.
        /// </summary>
        [Theory]
        [InlineData(0, false, 5, 3)]
        [InlineData(1, true, 6, 4)]
        [InlineData(3, true, 6, 1)]
        public void LoginCountsNewDaysAndStreaks(int daysAgo, bool newDay, int totalDays, int continuousDays)
        {
            // The install date is ten days back, so seconds since install must fall within a
            // minute of 864000.
            IOUtility.PlayerPrefs.SaveEncryptedObject("UserData", new Dictionary<string, object>
            {
                ["TotalLoginDays"] = 5,
                ["ContinuousLoginDays"] = 3,
                ["firstLongDateString"] = DateTime.Now.AddDays(-10).ToString(CultureInfo.InvariantCulture),
                ["lastLongDateString"] = DateTime.Now.AddDays(-daysAgo).ToString(CultureInfo.InvariantCulture)
            });
            Assert.Equal(newDay, Users.Login());
            Assert.Equal(totalDays, Users.GetTotalLoginDays());
            Assert.Equal(continuousDays, Users.GetContinuousLoginDays());
            Assert.InRange(Users.GetSecondsFromInstall(), 10 * 86400 - 60, 10 * 86400 + 60);
        }

        [Fact]
        public void RegisterScoreKeepsBestsAndTotals()
        {
            // A score of 10 is a new best and returns true, and a second 10 returns false, so a
            // tie does not count. Two games of 10 give a total score of 20, and with the -1 in the
            // second call the continue total stays at 2.
            Assert.True(Users.RegisterScore(10, 2, 1));
            Assert.False(Users.RegisterScore(10, -1));
            Assert.Equal(2, Users.GetTotalGames());
            Assert.Equal(10, Users.GetBestScore());
            Assert.Equal(20, Users.GetCurrentValue(Achievement.AchievementType.TotalScore));
            Assert.Equal(2, Users.GetTotalContinues());
            Assert.Equal(1, Users.GetBestSuperPlays());
            // An achievement type outside the enum reads as -1.
            Assert.Equal(-1, Users.GetCurrentValue((Achievement.AchievementType)99));

            // The best score still reads 10 after Host.Clear. ResetData sets it to 0 and removes
            // the UserData key from the prefs file.
            Host.Clear();
            Assert.Equal(10, Users.GetBestScore());
            Users.ResetData();
            Assert.Equal(0, Users.GetBestScore());
            Assert.DoesNotContain("UserData", SavedPrefs);
        }

        [Fact]
        public void AnalyticsRefusesValuesThatDoNotFitTheKey()
        {
            // PostScore takes three values. Two values, or a string first, each log an error and
            // send nothing to Tenjin. Three ints go through.
            AnalyticsManager.Instance.SendEvent(DefaultEventKeys.PostScoreKey, 1, 2);
            AnalyticsManager.Instance.SendEvent(DefaultEventKeys.PostScoreKey, "1", 2, 3);
            Assert.Equal(2, Log.Split("Error: PostScore").Length - 1);
            Assert.DoesNotContain("Tenjin: event", Log);
            AnalyticsManager.Instance.SendEvent(DefaultEventKeys.PostScoreKey, 1, 2, 3);
            Assert.Contains("Tenjin: event PostScore = 1", Log);
        }

        [Fact]
        public void AnAchievementIsReportedOnce()
        {
            // 150 reaches score_100, and the later scores and the Host.Clear do not report it
            // again. The total of 150 + 200 + 250 = 600 stays below total_score_1000.
            Users.RegisterScore(150, 0);
            Users.RegisterScore(200, 0);
            Host.Clear();
            Users.RegisterScore(250, 0);
            Assert.Equal(1, Log.Split("Social: score_100").Length - 1);
            Assert.DoesNotContain("Social: total_score_1000", Log);
        }

        [Fact]
        public void TenjinKeepsOneObjectPerKey()
        {
            // The same key gives the same object, and a different key gives another.
            Assert.Same(Tenjin.getInstance("a"), Tenjin.getInstance("a"));
            Assert.NotSame(Tenjin.getInstance("a"), Tenjin.getInstance("b"));
        }

        [Fact]
        public void AdManagerStartUpInitializesAppLovin()
        {
            // Reading Instance is expected to start AppLovin, which shows in the log.
            Assert.NotNull(AdManager.Instance);
            Assert.Contains("AppLovin: initialized", Log);
        }

        [Fact]
        public void BasicsMovesBothCubesThereAndBack()
        {
            var basics = ExampleScene.BuildBasics();
            // After frame 1 both cubes are at (-2, 2). After frame 2 cubeA is back at the origin.
            // After frame 11 cubeB is again at (-2, 2).
            Host.Frames(1);
            Near(new Vector3(-2, 2), basics.cubeA.position);
            Near(new Vector3(-2, 2), basics.cubeB.position);
            Host.Frames(1);
            Near(Vector3.zero, basics.cubeA.position);
            Host.Frames(9);
            Near(new Vector3(-2, 2), basics.cubeB.position);
        }

        [Fact]
        public void SequencesMovesTurnsSquashesAndYoyos()
        {
            var target = ExampleScene.BuildSequences().target;
            // After frame 1: height 2 and a turn of 135 degrees. Frame 2: at (4, 2) and squashed
            // to 0.2. Frame 4: back at the origin at full height. Frame 10: still at the origin.
            Host.Frames(1);
            Assert.Equal(2, target.position.y, 3);
            Assert.Equal(135, target.rotation.eulerAngles.y, 3);
            Host.Frames(1);
            Near(new Vector3(4, 2), target.position);
            Assert.Equal(0.2f, target.localScale.y, 3);
            Host.Frames(2);
            Near(Vector3.zero, target.position);
            Assert.Equal(1, target.localScale.y, 3);
            Host.Frames(6);
            Near(Vector3.zero, target.position);
        }

        private static void Near(Vector3 expected, Vector3 actual)
        {
            // Casting to Vector2 drops z, so only x and y are compared, within 0.01.
            Assert.True(((Vector2)(expected - actual)).magnitude < 0.01f, $"{actual} is not {expected}");
        }

        [Fact]
        public void HideControllerLogsThatItIsNotImplemented()
        {
            Play.Start();
            // The call is expected to log an error rather than throw.
            GameManager.Instance.GameSceneManager.HideController();
            Assert.Contains("Error: この処理は未実装です", Log);
        }
    }
}
